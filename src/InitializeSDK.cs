using UnityEngine;
//Include an UI package
using UnityEngine.UI;
//Include the Unity Ads package
using UnityEngine.Advertisements;
/// <summary>
/// Starts the ad SDKs and stores the AdMob unit IDs that AdCallerScript reads from PlayerPrefs.
/// </summary>
public class InitializeSDK : MonoBehaviour {

    public string HeyzapID;
    public string AdmobInter;
    public string AdmobBanner;
    //Unity Ads variable
    public string UnityID;
	// Use this for initialization
	void Start () {
        HeyzapAds.start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);

        // These must be written before AdCallerScript requests its banner or interstitial.
        PlayerPrefs.SetString("AdmobInter", AdmobInter);
        PlayerPrefs.SetString("AdmobBanner", AdmobBanner);
        //Initialize unity ads
        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize(UnityID, false);
        }
        else
        {
            Debug.Log("Platform not supported for Unity ADs");
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
