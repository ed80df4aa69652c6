// Stand-in for the Chartboost SDK (ChartboostSDK); see StandInAds.
namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) { StandInAds.Load("Chartboost interstitial"); }
        public static bool hasInterstitial(CBLocation location) { return StandInAds.IsReady("Chartboost interstitial"); }
        public static void showInterstitial(CBLocation location) { StandInAds.Show("Chartboost interstitial"); }
        public static void cacheRewardedVideo(CBLocation location) { StandInAds.Load("Chartboost rewarded video"); }
        public static bool hasRewardedVideo(CBLocation location) { return StandInAds.IsReady("Chartboost rewarded video"); }
        public static void showRewardedVideo(CBLocation location) { StandInAds.Show("Chartboost rewarded video"); }
    }
}
