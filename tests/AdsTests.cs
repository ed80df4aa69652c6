using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    const string AdMob = "AdMob interstitial", Chartboost = "Chartboost interstitial", ChartboostReward = "Chartboost rewarded video";
    const string Heyzap = "Heyzap HZInterstitialAd", HeyzapVideo = "Heyzap HZVideoAd", HeyzapReward = "Heyzap HZIncentivizedAd", UnityAds = "Unity Ads video";

    /// <summary>Each code's network, then its fallbacks, in AdCallerScript's order.</summary>
    static readonly string[][] chains =
    {
        null,
        new[] { AdMob, Chartboost, Heyzap, UnityAds },
        new[] { Heyzap, Chartboost, AdMob, UnityAds },
        new[] { Chartboost, AdMob, Heyzap, UnityAds },
        new[] { HeyzapVideo, Chartboost, Heyzap, UnityAds, AdMob },
        new[] { UnityAds, HeyzapVideo, Chartboost },
        new[] { ChartboostReward, HeyzapReward, UnityAds },
        new[] { HeyzapReward, ChartboostReward, UnityAds },
    };

    public AdsTests() { Scenes.Ads(); }

    /// <summary>
    /// Reads onLoad, onPause, onGameOver, onLevelClear and onRewardVideo in that order; a missing
    /// key gives "", and the stored defaults read 2, 3, 1, 0, 7.
    /// </summary>
    static string[] Codes() { return new[] { "onLoad", "onPause", "onGameOver", "onLevelClear", "onRewardVideo" }.Select(PlayerPrefs.GetString).ToArray(); }

    /// <summary>Clicks an AdButtons button and plays the frame that sets its flag and the one that serves it.</summary>
    string Pressed(float x, float y)
    {
        output.GetStringBuilder().Clear();
        Engine.Click(x, y);
        Engine.Run(0.06f);
        return output.ToString();
    }

    static void Await(WWW www)
    {
        // Polls at most 1000 times 10 ms, about ten seconds, and plays the frame even if the
        // request never finished, so the caller's assertions then fail.
        for (int i = 0; i < 1000 && !www.isDone; i++) Thread.Sleep(10);
        Engine.Frame();
    }

    /// <summary>Answers one request on 127.0.0.1 with that status and body; received gets what was posted.</summary>
    static string Serve(HttpStatusCode status, string body, out Task<string> received)
    {
        // Binding port 0 makes the system pick a free port; the probe is stopped at once so that
        // HttpListener can take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        // GetContext blocks until a request comes, so it runs on a pool thread; it answers exactly
        // one request and then stops the listener.
        received = Task.Run(() =>
        {
            HttpListenerContext context = listener.GetContext();
            string posted = new StreamReader(context.Request.InputStream).ReadToEnd();
            context.Response.StatusCode = (int)status;
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
            context.Response.Close();
            listener.Stop();
            return posted;
        });
        return prefix + "getdata/demo.php?ID=sniper";
    }

    [Fact]
    public void TheFirstStartStoresTheDefaultsCachesEachMomentAndShowsTheLaunchAdWhenTheFetchFails()
    {
        Engine.Frame();
        Assert.Equal(new[] { "2", "3", "1", "0", "7" }, Codes());
        string start = output.ToString();
        foreach (string ad in new[] { "AdMob banner", Heyzap, Chartboost, AdMob, HeyzapReward }) Assert.Contains(ad + " loaded", start);
        Assert.Contains("No ad to initialize", start);
        // onLoad is "2", and chains[2] begins with Heyzap HZInterstitialAd, so that is the launch
        // ad.
        Assert.Contains(Heyzap + " shown", start);
        WWW fetch = GameObject.Find("DB").GetComponent<dataFetchScript>().results;
        // The fetch begun at start ends in an error here and leaves the stored codes as they were.
        Await(fetch);
        Assert.NotNull(fetch.error);
        Assert.Contains("Connection Failed!", output.ToString());
        Assert.Equal(new[] { "2", "3", "1", "0", "7" }, Codes());
    }

    [Fact]
    public void DBStoresWhatGetOrPostFetchesKeepsItWhenARequestFailsAndTheNextStartUsesIt()
    {
        Engine.Frame();
        DB db = GameObject.Find("DB").GetComponent<DB>();
        Task<string> received;
        // A reply of "3,2,0,1,7" is stored as the five codes in Codes order; the launch code
        // becomes 3, logged as Chartboost Interstitial.
        Await(db.GET(Serve(HttpStatusCode.OK, "3,2,0,1,7", out received)));
        Assert.Equal(new[] { "3", "2", "0", "1", "7" }, Codes());
        Assert.Contains("On Launch = Chartboost Interstitial", output.ToString());
        Await(db.POST(Serve(HttpStatusCode.OK, "5,6,4,0,1", out received), new Dictionary<string, string> { { "game", "sniper" } }));
        Assert.Equal("game=sniper", received.Result);
        Assert.Equal(new[] { "5", "6", "4", "0", "1" }, Codes());
        // A 404 still carries a body, but the error keeps the codes from the last good reply.
        Await(db.GET(Serve(HttpStatusCode.NotFound, "not found", out received)));
        Assert.Contains("WWW Error: 404", output.ToString());
        Assert.Equal(new[] { "5", "6", "4", "0", "1" }, Codes());

        // Rebuilding the scene keeps PlayerPrefs, so this start reads onLoad "5", and chains[5]
        // begins with Unity Ads.
        Scenes.Ads();
        output.GetStringBuilder().Clear();
        Engine.Frame();
        Assert.Contains(UnityAds + " shown", output.ToString());
    }

    [Fact]
    public void InitializeSDKStartsHeyzapAndUnityAdsAndStoresTheAdMobIdsBeforeTheBannerIsRequested()
    {
        Engine.Frame();
        string start = output.ToString();
        Assert.Contains("Heyzap started for heyzap-publisher", start);
        Assert.Contains("Unity Ads initialised for unity-game", start);
        Assert.Equal("admob-interstitial", PlayerPrefs.GetString("AdmobInter"));
        Assert.Contains("AdMob banner admob-banner at the Bottom", start);
    }

    [Fact]
    public void EachButtonFiresItsMomentOnceAndDestroyBannerDestroysIt()
    {
        Engine.Frame();
        Assert.Contains("Heyzap mediation test suite opened", output.ToString());
        // Each entry is a click point and the ad expected; (750, 50) is the pause button, whose
        // default code 3 starts with Chartboost in chains.
        foreach (var (x, y, shown) in new[] { (750f, 50f, Chartboost), (250f, 550f, AdMob), (250f, 300f, HeyzapReward), (250f, 50f, Chartboost) })
        {
            string said = Pressed(x, y);
            Assert.Contains(shown + " shown", said);
            // Splitting on " shown" gives two parts only when the click showed exactly one ad.
            Assert.Equal(2, said.Split(" shown").Length);
        }
        string none = Pressed(750, 550);
        Assert.Contains("No ad here", none);
        Assert.DoesNotContain(" shown", none);
        // After each button has been served, every moment flag is back at 0.
        Assert.All(new[] { "Load", "Pause", "GameOver", "LevelClear", "RewardVideo" }, flag => Assert.Equal(0, PlayerPrefs.GetInt(flag)));
        Assert.Contains("AdMob banner destroyed", Pressed(750, 300));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    public void EachCodeShowsItsNetworkOrFallsBackInTheCodesOrder(int code)
    {
        PlayerPrefs.SetString("onLoad", "1");
        PlayerPrefs.SetString("onPause", code.ToString());
        Engine.Frame();
        string[] chain = chains[code];
        for (int i = 0; i < chain.Length; i++)
        {
            // At step i only chain[i] and the names after it are ready, so the first ready name
            // must be shown; for code 5 and i = 1 the set is {HeyzapVideo, Chartboost} and
            // HeyzapVideo wins.
            StandInAds.ready.Clear();
            StandInAds.ready.UnionWith(chain.Skip(i));
            Assert.Contains(chain[i] + " shown", Pressed(750, 50));
        }
        StandInAds.ready.Clear();
        Assert.DoesNotContain(" shown", Pressed(750, 50));
    }

    [Fact]
    public void ACodeOneFetchedAfterAStartWithoutOneFallsBackAsNoInterstitialWasMade()
    {
        // Static fields outlive scene rebuilds and earlier tests, so the cached interstitial is
        // cleared through reflection to act as a start that never made one.
        typeof(AdCallerScript).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerPrefs.SetString("onGameOver", "0");
        Engine.Frame();
        // Set after the start, so code 1 names AdMob, whose interstitial was never made, and the
        // pause falls back to Chartboost, next in chains[1].
        PlayerPrefs.SetString("onPause", "1");
        Assert.Contains(Chartboost + " shown", Pressed(750, 50));
        Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
    }

    [Fact]
    public void IsRewardVideoCountsChartboostAndHeyzapRewardVideosOnly()
    {
        Engine.Frame();
        AdCallerScript caller = GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>();
        StandInAds.ready.Clear();
        StandInAds.ready.Add(UnityAds);
        Assert.False(caller.isRewardVideo());
        StandInAds.ready.Add(ChartboostReward);
        Assert.True(caller.isRewardVideo());
        StandInAds.ready.Remove(ChartboostReward);
        StandInAds.ready.Add(HeyzapReward);
        Assert.True(caller.isRewardVideo());
    }

    [Fact]
    public void LeadboltLoadsADisplayAdAtStartAndAgainOnAFailure()
    {
        Engine.Frame();
        Assert.Contains("Leadbolt display loaded", output.ToString());
        StandInAds.ready.Clear();
        // Calling the failure callback directly must put the display ad back into the ready set.
        GameObject.Find("Leadbolt").GetComponent<LeadboltAd>().onModuleFailedEvent();
        Assert.Contains("Leadbolt display", StandInAds.ready);
    }
}
