using UnityEngine;

/// <summary>
/// The bullet camera, a child of the bullet: it circles the bullet's line of flight near the target.
/// </summary>
public class rotateCamera : MonoBehaviour {
	//degrees a second
	public float speed = 90f;

	public void LessDistance (float distance) {
		if (distance < 10f) {
			transform.RotateAround (transform.parent.position, transform.parent.forward, speed * Time.deltaTime);
		}
	}
}
