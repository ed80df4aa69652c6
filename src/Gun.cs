using UnityEngine;

/// <summary>
/// The sniper rifle (object "Sniper_Anim"): while fire is held and no bullet is in flight, it aims a
/// ray along its forward and fires a bullet at what the ray hits.
/// </summary>
public class Gun : MonoBehaviour {
	//set by the bullet camera when its shot is over
	public bool inAction;
	//the point the shot will hit
	public Vector3 distance;
	//1: the bullet camera rotates around the bullet
	public int selection = 1;
	//the bullet prefab
	public GameObject bullet;

	void Update () {
		if (FPSInputController.attack && !inAction) {
			RaycastHit hit;
			if (Physics.Raycast (transform.position, transform.forward, out hit)) {
				distance = hit.point;
				inAction = true;
				GameObject shot = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
				shot.GetComponent<ActionBulletCam> ().setInfo (hit);
			}
		}
	}
}
