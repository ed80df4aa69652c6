using UnityEngine;

/// <summary>
/// Shows a headshot texture for a moment (object "GUIManager").
/// </summary>
public class HeadShotDisplay : MonoBehaviour {
	public Texture[] headShots;
	private Texture shown;

	public void displayShot (int index) {
		shown = headShots [index];
		Invoke ("hideShot", 2f);
	}

	void hideShot () {
		shown = null;
	}

	void OnGUI () {
		if (shown != null) {
			GUI.DrawTexture (new Rect (Screen.width / 2 - 128, Screen.height / 8, 256, 128), shown);
		}
	}
}
