// Shared state of the ad SDK stand-ins in this folder (AdMob, Heyzap, Chartboost, Unity Ads,
// Leadbolt); the ad services are not rebuilt and no network is reached. A fetch, cache or load makes
// that network's ad of that kind ready; a show prints what showed and uses the ad up.
using System;
using System.Collections.Generic;

public static class StandInAds
{
    public static readonly HashSet<string> ready = new HashSet<string>();

    internal static void Load(string ad)
    {
        ready.Add(ad);
        Console.WriteLine(ad + " loaded");
    }

    internal static bool IsReady(string ad) { return ready.Contains(ad); }

    internal static void Show(string ad) { Console.WriteLine(ready.Remove(ad) ? ad + " shown" : ad + " not ready"); }
}
