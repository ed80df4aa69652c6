using UnityEngine;

/// <summary>
/// Turns the enemy about its up axis while it patrols.
/// </summary>
public class PatrolBehavior : MonoBehaviour {
	//degrees a second
	public float turnSpeed = 30f;

	void Update () {
		transform.Rotate (Vector3.up * turnSpeed * Time.deltaTime);
	}
}
