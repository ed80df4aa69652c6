/*
 * Draws six test buttons in two columns of 500 by 100 pixels. Five of them set a PlayerPrefs flag
 * to 1; AdCallerScript.Update checks these flags every frame, shows the ad set for that moment,
 * and then resets every flag to 0. The sixth button calls destroyBanner on the object named
 * AdCallerObject straight away.
 */
using UnityEngine;

public class AdButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Opens the Heyzap mediation test suite as soon as this object starts.
        HeyzapAds.showMediationTestSuite();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 500, 100), "Load"))
        {
            PlayerPrefs.SetInt("Load", 1);
        }

        if (GUI.Button(new Rect(500, 0, 500, 100), "Pause"))
        {
            PlayerPrefs.SetInt("Pause", 1);
        }

        if (GUI.Button(new Rect(0, 500, 500, 100), "GameOver"))
        {
            PlayerPrefs.SetInt("GameOver", 1);
        }

        if (GUI.Button(new Rect(500, 500, 500, 100), "LevelClear"))
        {
            PlayerPrefs.SetInt("LevelClear", 1);
        }

        if (GUI.Button(new Rect(0, 250, 500, 100), "RewardVideo"))
        {
            PlayerPrefs.SetInt("RewardVideo", 1);
        }

        if (GUI.Button(new Rect(500, 250, 500, 100), "Destroy Banner"))
        {
            // Does nothing if no banner was ever requested.
            GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
        }
    }
}
