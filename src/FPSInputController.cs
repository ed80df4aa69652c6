using UnityEngine;

/// <summary>
/// Reads the fire button once a frame into the static attack flag that the gun and the enemies poll.
/// </summary>
public class FPSInputController : MonoBehaviour {
	public static bool attack;

	void Update () {
		attack = Input.GetButton ("Fire1");
	}
}
