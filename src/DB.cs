/*
 * Keeps the five ad-moment codes (onLoad, onPause, onGameOver, onLevelClear, onRewardVideo) as
 * strings in PlayerPrefs, where AdCallerScript parses them. Start writes the Inspector defaults
 * only for keys that are not stored yet. GET and POST start a WWW request, and WaitForRequest
 * overwrites the codes from the reply once it arrives. If the request fails, only missing keys get
 * defaults.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DB : MonoBehaviour {

    public string DefaultLoad;
    public string DefaultPause;
    public string DefaultGameOver;
    public string DefaultLevelClear;
    public string DefaultReward;

    /// <summary>
    /// Index of each moment's field in the comma-split reply, from 0 to 4. For example, the reply
    /// "1,0,3,2,7" stores onLoad "1", onPause "0", onGameOver "3", onLevelClear "2" and
    /// onRewardVideo "7".
    /// </summary>
    private int onLoadPlace;
    private int onPausePlace = 1;
    private int onGameOverPlace = 2;
    private int onLevelClearPlace = 3;
    private int onRewardVideoPlace = 4;
    private bool noConn;

    /// <summary>
    /// Names for codes 0 to 7, matching the cases in AdCallerScript, and used only for logging.
    /// Code 0 means no ad, so its name is empty.
    /// </summary>
    private string[] AdNetworks = new string[]
    {
        string.Empty,
        "Admob",
        "Heyzap Interstitial",
        "Chartboost Interstitial",
        "Heyzap Video",
        "Unity Ads",
        "Chartboost Reward",
        "Heyzap Reward"
    };

    /// <summary>
    /// Only absent keys are written, so codes saved by an earlier fetch stay in place across
    /// launches.
    /// </summary>
    void Start()
    {
        if (!keyExists("onLoad"))
        {
            PlayerPrefs.SetString("onLoad", DefaultLoad);
        }
        if (!keyExists("onPause"))
        {
            PlayerPrefs.SetString("onPause", DefaultPause);
        }
        if (!keyExists("onGameOver"))
        {
            PlayerPrefs.SetString("onGameOver", DefaultGameOver);
        }
        if (!keyExists("onLevelClear"))
        {
            PlayerPrefs.SetString("onLevelClear", DefaultLevelClear);
        }
        if (!keyExists("onRewardVideo"))
        {
            PlayerPrefs.SetString("onRewardVideo", DefaultReward);
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Returns the WWW at once, before it has finished. The codes are stored later, by the
    /// coroutine, and only while this component is active.
    /// </summary>
    public WWW GET(string url)
    {
        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www));
        return www;
    }

    public WWW POST(string url, Dictionary<string, string> post)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(url, form);

        StartCoroutine(WaitForRequest(www));
        return www;

    }

    private IEnumerator WaitForRequest(WWW www)
    {

        // Suspends the coroutine until the download finishes or fails.
        yield return www;


        if (www.error == null)
        {

            // The reply needs at least five comma-separated fields, or the indexing below throws.
            // Any extra fields are ignored.
            string[] splitDataString = www.text.Split(',');

            PlayerPrefs.SetString("onLoad", splitDataString[onLoadPlace]);
            PlayerPrefs.SetString("onPause", splitDataString[onPausePlace]);
            PlayerPrefs.SetString("onGameOver", splitDataString[onGameOverPlace]);
            PlayerPrefs.SetString("onLevelClear", splitDataString[onLevelClearPlace]);
            PlayerPrefs.SetString("onRewardVideo", splitDataString[onRewardVideoPlace]);

            Debug.Log("Connection Successful!");
            Debug.Log("Received data = " + www.text);
            // Each log line parses a stored code and looks up its name. This only works if every
            // code is an integer from 0 to 7.
            Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
            Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
            Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
            Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
            Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
        }
        else
        {
            // On error, codes already stored are kept, and defaults fill only the keys that are
            // missing.
            if (!keyExists("onLoad"))
            {
                PlayerPrefs.SetString("onLoad", DefaultLoad);
            }
            if (!keyExists("onPause"))
            {
                PlayerPrefs.SetString("onPause", DefaultPause);
            }
            if (!keyExists("onGameOver"))
            {
                PlayerPrefs.SetString("onGameOver", DefaultGameOver);
            }
            if (!keyExists("onLevelClear"))
            {
                PlayerPrefs.SetString("onLevelClear", DefaultLevelClear);
            }
            if (!keyExists("onRewardVideo"))
            {
                PlayerPrefs.SetString("onRewardVideo", DefaultReward);
            }
            Debug.Log("Connection Failed!");
            Debug.Log("WWW Error: " + www.error);
            Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
            Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
            Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
            Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
            Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
        }

    }

    bool keyExists(string keyID)
    {
        return PlayerPrefs.HasKey(keyID);

    }


}
