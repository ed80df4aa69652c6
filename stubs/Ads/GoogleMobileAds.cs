// Stand-in for the AdMob SDK (GoogleMobileAds.Api); see StandInAds.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { Console.WriteLine("AdMob banner " + adUnitId + " at the " + position); }
        public void LoadAd(AdRequest request) { StandInAds.Load("AdMob banner"); }

        public void Destroy()
        {
            StandInAds.ready.Remove("AdMob banner");
            Console.WriteLine("AdMob banner destroyed");
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { Console.WriteLine("AdMob interstitial " + adUnitId); }
        public void LoadAd(AdRequest request) { StandInAds.Load("AdMob interstitial"); }
        public bool IsLoaded() { return StandInAds.IsReady("AdMob interstitial"); }
        public void Show() { StandInAds.Show("AdMob interstitial"); }

        public void Destroy()
        {
            StandInAds.ready.Remove("AdMob interstitial");
            Console.WriteLine("AdMob interstitial destroyed");
        }
    }
}
