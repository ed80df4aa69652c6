// Stand-in for the Heyzap SDK; see StandInAds. Its three ad kinds share one set of calls, each kind
// named after its class.
using System;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisher_id, int options) { Console.WriteLine("Heyzap started for " + publisher_id); }
    public static void showMediationTestSuite() { Console.WriteLine("Heyzap mediation test suite opened"); }
}

public class HZAd<Kind>
{
    static readonly string ad = "Heyzap " + typeof(Kind).Name;

    public static void fetch(string tag) { StandInAds.Load(ad); }
    public static bool isAvailable(string tag) { return StandInAds.IsReady(ad); }
    public static void show(string tag) { StandInAds.Show(ad); }
}

public class HZInterstitialAd : HZAd<HZInterstitialAd> { }
public class HZVideoAd : HZAd<HZVideoAd> { }
public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }
