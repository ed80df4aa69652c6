using UnityEngine;

/// <summary>
/// The level's manager (object "GamePlayManager"): the pause flag read by the enemies, and the cash
/// of the kills, shown while showCashOnKill is set.
/// </summary>
public class GamePlayScript : MonoBehaviour {
	public bool isPause;
	public int cashPerKill;
	public bool showCashOnKill;

	void OnGUI () {
		//show the cash earned by the kills
		if (showCashOnKill) {
			GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 4, 200, 50), "+" + cashPerKill);
		}
	}
}
