// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements); see StandInAds. It is supported, and
// a video is ready once it is initialised.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool allowPrecache;
        public static bool isSupported { get { return true; } }

        public static void Initialize(string appId, bool testMode)
        {
            Console.WriteLine("Unity Ads initialised for " + appId);
            StandInAds.Load("Unity Ads video");
        }

        public static bool isReady() { return StandInAds.IsReady("Unity Ads video"); }
        public static void Show() { StandInAds.Show("Unity Ads video"); }
    }
}
