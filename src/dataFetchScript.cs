/*
 * At start, finds DB on the object named DB or its children, and requests the ad codes for this
 * Account and gameAbbrev.
 */
using UnityEngine;

class dataFetchScript : MonoBehaviour {

    public string gameAbbrev;
    public string Account;
    private DB db;
    public WWW results;

	// Use this for initialization
	void Start () {
        db = GameObject.Find("DB").GetComponentInChildren<DB>();
        results = db.GET("http://www.adconfig.example/getdata/" + Account + ".php?ID=" + gameAbbrev);
	}
}
