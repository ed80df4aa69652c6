// Stand-in for the Leadbolt SDK's AdController; see StandInAds.
using System;

public static class AdController
{
    public const string TYPE_DISPLAY = "display";

    public static void initAdWithSectionId(string sectionId, string type) { Console.WriteLine("Leadbolt " + type + " section " + sectionId); }
    public static void loadAdToCache() { StandInAds.Load("Leadbolt display"); }
    public static void loadAd() { StandInAds.Load("Leadbolt display"); }
}
