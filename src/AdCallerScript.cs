using UnityEngine;

//Need a namespace for the admob classes
//Use the GoogleMobileAds namespace
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;

/// <summary>
/// Shows ads at five game moments; each moment's network code comes from the PlayerPrefs strings
/// written by DB.
/// </summary>
public class AdCallerScript : MonoBehaviour {

    public bool launchAd;
    public bool displayBanner;
    public AdPosition intendedAdPosition;

    
    /// <summary>
    /// Static, so a later instance of this script reuses or replaces the same interstitial and
    /// banner.
    /// </summary>
    private static InterstitialAd interstitial;
    private static BannerView bannerView;

    private int launchAdValue;
    /// <summary>
    /// These values are the order of the five moments in the intendedAdType array and in showAds;
    /// launchAdValue stays 0.
    /// </summary>
    private int pauseAdValue = 1;
    private int gameOverAdValue = 2;
    private int levelClearAdValue = 3;
    private int rewardVideoAdValue = 4;
    private int lastAdValue = 4;
   
	// Use this for initialization
	void Start () {
        initAds();
	}
	
	// Update is called once per frame
	void Update () {

        // Any script asks for an ad by setting its flag to 1; resetPrefs clears all flags in the
        // same frame, so each request is served once.
        if (PlayerPrefs.GetInt("Load") == 1)
        {
            showAds(launchAdValue);
        }

        if (PlayerPrefs.GetInt("Pause") == 1)
        {
            showAds(pauseAdValue);
        }

        if (PlayerPrefs.GetInt("GameOver") == 1)
        {
            showAds(gameOverAdValue);
        }

        if (PlayerPrefs.GetInt("LevelClear") == 1)
        {
            showAds(levelClearAdValue);
        }

        if (PlayerPrefs.GetInt("RewardVideo") == 1)
        {
            showAds(rewardVideoAdValue);
        }
        resetPrefs();
	}

    //Function resets the preferences so the admanager knows when to act
    void resetPrefs()
    {
        PlayerPrefs.SetInt("Load", 0);
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
        PlayerPrefs.SetInt("RewardVideo", 0);
    }

    public void displayLaunchAd()
    {
        if (launchAd) {
            PlayerPrefs.SetInt("Load", 1);
            Debug.Log("Calling the launch ad");
        }
    }

    public bool isRewardVideo()
    {
        // Only Chartboost and Heyzap reward videos are counted; Unity Ads is not checked.
        if (Chartboost.hasRewardedVideo(CBLocation.Default) || HZIncentivizedAd.isAvailable("default"))
        {
            return true;
        }
        else
            return false;
    }
        
   public void RequestBanner()
    {
        bannerView = new BannerView(PlayerPrefs.GetString("AdmobBanner"), AdSize.Banner, intendedAdPosition);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public void RequestInterstitial()
    {
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(PlayerPrefs.GetString("AdmobInter"));
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void destroyBanner()
    {
        if (bannerView != null)
            bannerView.Destroy();
    }

    //Initialize ads according to admob, heyzap, chartboost, and unity
    //Cache all interstitials, banners, and video ads at game start
    void initAds()
    {
        Debug.Log("Initializing ADs");
        if (displayBanner)
        {
            RequestBanner();
        }
        // int.Parse throws when a key is missing or not a number, so DB.Start must have written
        // the defaults before this runs.
        int[] intendedAdType = new int[]
        {
            int.Parse(PlayerPrefs.GetString("onLoad")),
            int.Parse(PlayerPrefs.GetString("onPause")),
            int.Parse(PlayerPrefs.GetString("onGameOver")),
            int.Parse(PlayerPrefs.GetString("onLevelClear")),
            int.Parse(PlayerPrefs.GetString("onRewardVideo"))
        };
        // Uses <= so i goes 0 to 4, which covers all five entries.
        for (int i = 0; i <= lastAdValue; i++)
        {
            switch (intendedAdType[i])
            {
                //If the response from the server is 0, then no ad will be displayed
                case 0:
                    Debug.Log("No ad to initialize");
                    break;
                //If the response from the server is 1, cache for admob
                case 1:
                    Debug.Log("Admob initialization");
                    // If more than one moment picks code 1, each call destroys the interstitial
                    // before and makes a new one in its place.
                    RequestInterstitial();
                    break;
                //If the response from the server is 2, cache for heyzap
                case 2:
                    Debug.Log("Heyzap initialization for interstitial");
                    HZInterstitialAd.fetch("default");
                    break;
                //If the response from the server is 3, cache for chartboost
                case 3:
                    Debug.Log("Chartboost initialization");
                    Chartboost.cacheInterstitial(CBLocation.Default);
                    break;
                //If the response from the server is 4, cache for heyzap video
                case 4:
                    Debug.Log("Heyzap initialization for video");
                    HZVideoAd.fetch("default");
                    break;
                case 5:
                    Debug.Log("Unity Ads initialization");
                    break;
                case 6:
                    Debug.Log("Chartboost Reward Video Initialization");
                    Chartboost.cacheRewardedVideo(CBLocation.Default);
                    break;
                case 7:
                    Debug.Log("Heyzap Reward Video initialization");
                    HZIncentivizedAd.fetch("default");
                    break;

                default:
                    Debug.Log("Invalid value from server");
                    break;
            }
        }
        // Runs after caching has been started, but the launch ad is only shown on the next Update,
        // when the flag is read.
        displayLaunchAd();
    }

    void showAds(int adPosition)
    {
        Debug.Log("In show ads");
        string momentKey = null;

        switch (adPosition)
        {
            case 0:
                momentKey = "onLoad";
                break;
            case 1:
                momentKey = "onPause";
                break;
            case 2:
                momentKey = "onGameOver";
                break;
            case 3:
                momentKey = "onLevelClear";
                break;
            case 4:
                momentKey = "onRewardVideo";
                break;
            default:
                Debug.Log("Invalid value from server");
                break;
        }
        // With an adPosition outside 0 to 4, momentKey stays null and this line throws.
        switch (int.Parse(PlayerPrefs.GetString(momentKey)))
        {
            //If the response from the server is 0, then no ad will be displayed
            case 0:
                Debug.Log("No ad here");
                break;
            //If the response from the server is 1, then display admob interstitial ad
            case 1:
                Debug.Log("Show Admob interstitial");
                // interstitial is only made at start when some moment used code 1, so a code 1
                // fetched later finds none and falls back.
                if (interstitial != null && interstitial.IsLoaded())
                {
                    interstitial.Show();
                    // A shown AdMob interstitial cannot be shown again, so a new one is loaded
                    // right after.
                    RequestInterstitial();
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    Chartboost.showInterstitial(CBLocation.Default);
                    // Caches the next Chartboost interstitial after this one is used.
                    Chartboost.cacheInterstitial(CBLocation.Default);
                }
                else if (HZInterstitialAd.isAvailable("default"))
                {
                    HZInterstitialAd.show("default");
                }
                else if (Advertisement.isReady())
                {
                    Advertisement.Show();
                }
                break;
            //If the response from the server is 2, then display heyzap ad
            case 2:
                Debug.Log("Show Heyzap interstitial");
                if (HZInterstitialAd.isAvailable("default"))
                {
                    HZInterstitialAd.show("default");
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    Chartboost.showInterstitial(CBLocation.Default);
                    Chartboost.cacheInterstitial(CBLocation.Default);
                }
                else if (interstitial != null && interstitial.IsLoaded())
                {
                    interstitial.Show();
                    RequestInterstitial();
                }
                else if (Advertisement.isReady())
                {
                    Advertisement.Show();
                }
                break;
            //If the response from the server is 3, then display chartboost ad
            case 3:
                Debug.Log("Show Chartboost interstitial");
                if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    Chartboost.showInterstitial(CBLocation.Default);
                    Chartboost.cacheInterstitial(CBLocation.Default);
                }
                else if (interstitial != null && interstitial.IsLoaded())
                {
                    interstitial.Show();
                    RequestInterstitial();
                }
                else if (HZInterstitialAd.isAvailable("default"))
                {
                    HZInterstitialAd.show("default");
                }
                else if (Advertisement.isReady())
                {
                    Advertisement.Show();
                }
                break;
            //If the response from the server is 4, then display heyzap video ad
            case 4:
                Debug.Log("Show Heyzap video ad");
                if (HZVideoAd.isAvailable("default"))
                {
                    HZVideoAd.show("default");
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    Chartboost.showInterstitial(CBLocation.Default);
                    Chartboost.cacheInterstitial(CBLocation.Default);
                }
                else if (HZInterstitialAd.isAvailable("default"))
                {
                    HZInterstitialAd.show("default");
                }
                else if (Advertisement.isReady())
                {
                    Advertisement.Show();
                }
                else if (interstitial != null && interstitial.IsLoaded())
                {
                    interstitial.Show();
                    RequestInterstitial();
                }
                break;
            //If the response from the server is 5, then display unity video ad
            case 5:
                Debug.Log("Show Unity Video AD");
                if (Advertisement.isReady())
                {
                    Advertisement.Show();
                }
                else if (HZVideoAd.isAvailable("default"))
                {
                    HZVideoAd.show("default");
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    Chartboost.showInterstitial(CBLocation.Default);
                    Chartboost.cacheInterstitial(CBLocation.Default);
                }
                break;
            //If the response from the server is 6, then display chartboost reward video
            case 6:
                Debug.Log("Show chartboost reward video");
                if (Chartboost.hasRewardedVideo(CBLocation.Default))
                {
                    Chartboost.showRewardedVideo(CBLocation.Default);
                }
                else if (HZIncentivizedAd.isAvailable("default"))
                {
                    HZIncentivizedAd.show("default");
                }
                else if (Advertisement.isReady())
                {
                    Advertisement.Show();
                }
                break;
            //If the response from the server is 7, then display heyzap reward video
            case 7:
                Debug.Log("Show Heyzap reward video");
                if (HZIncentivizedAd.isAvailable("default"))
                {
                    HZIncentivizedAd.show("default");
                }
                else if (Chartboost.hasRewardedVideo(CBLocation.Default))
                {
                    Chartboost.showRewardedVideo(CBLocation.Default);
                }
                else if (Advertisement.isReady())
                {
                    Advertisement.Show();
                }
                break;

            default:
                Debug.Log("Invalid value from server, so show Admob");
                break;
        }
    }
}
