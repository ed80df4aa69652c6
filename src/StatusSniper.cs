using UnityEngine;

/// <summary>
/// On each enemy's root: a shot enemy dies.
/// </summary>
public class StatusSniper : MonoBehaviour {
	public void Dead (int index) {
		Destroy (gameObject);
	}
}
