/*
 * Reloads a display ad through AdController when onModuleFailedEvent fires. Start and Update are
 * empty, so no ad loads until that event.
 */
using System;
using UnityEngine;

[Serializable]
public class LeadboltAd : MonoBehaviour
{

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void onModuleFailedEvent()
    {
        loadDisplayAd();
    }

    public static void loadDisplayAd()
    {
        AdController.initAdWithSectionId("YOUR_LEADBOLT_SECTION_ID", AdController.TYPE_DISPLAY);
        AdController.loadAdToCache();
        AdController.loadAd();
    }
}
