using UnityEngine;

//This script is use for moving objects towards the mouse position
public class MoveToCursor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Moves the object to the cursor while keeping its screen depth, so its distance from the
        // camera does not change.
        Vector3 playerPos = transform.position;
        Vector3 sPos = Camera.main.WorldToScreenPoint(playerPos);
        Vector3 viewPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, sPos.z);
        Vector3 cPos = Camera.main.ScreenToWorldPoint(viewPos);
        transform.position = cPos;
	}
}
