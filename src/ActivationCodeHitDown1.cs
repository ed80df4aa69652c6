using UnityEngine;

public class ActivationCodeHitDown1 : MonoBehaviour {

    public GameObject cube;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Turns the cube on in every frame the attack flag is set.
        if (FPSInputController.attack)
        {
            Debug.Log("Activated");
            cube.SetActive(true);
        }
	}
}
