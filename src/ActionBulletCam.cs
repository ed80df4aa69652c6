using UnityEngine;

/// <summary>
/// Drives one fired bullet: slows time as it nears the target, awards headshot cash, kills the
/// target's root, then hands back to the normal and gun cameras.
/// </summary>
public class ActionBulletCam : MonoBehaviour {
	//define public variables
	public GameObject bulletPoint;
	public GameObject NormalCamera;
	public GameObject gunView;
	//define private objects
	private RaycastHit target;
	private GameObject bullet; 
	private Vector3 lastPoint;
	private Quaternion lastRotation;
	public Camera bulletCamera;
	private bool slowMotionStarted;
	private bool shoot;
	private bool impactHandled;
	public Camera lastPointCamera;
	public GameObject lastPointCamera2;
	//Bullet Hit
	public GameObject bulletHit;
	private GameObject bulletHitPoint;
	private float distanceToTarget;
	public bool inAction;
    public GamePlayScript gamePlay;
	
	// Use this for initialization
	void Start () {
		impactHandled = false;
		slowMotionStarted = false;
        inAction = true;
        gamePlay = GameObject.Find("GamePlayManager").GetComponent<GamePlayScript>();
		//Find the bullet and parent
		bullet = GameObject.FindGameObjectWithTag ("Bullet");
		
		//Find the MainCamera
		NormalCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		
		//Find the GunCamera
		gunView = GameObject.FindGameObjectWithTag ("GunView");
		
		//Disable mainCamera
		NormalCamera.camera.enabled = false;
		// The listener on CameraShifter is switched off while the bullet camera runs and back on
		// in BackToNormalCamera, so only one listener is active at a time.
		GameObject.Find ("CameraShifter").GetComponent<AudioListener> ().enabled = false;
		
		//Disable the gunCamera
		gunView.camera.enabled = false;

        //Assign shoot bol to true
		shoot = true;
	}
	
	/// <summary>
	/// Must be called before the bullet comes within 5 units, because Update reads target.collider
	/// and target.point at that moment.
	/// </summary>
	public void setInfo(RaycastHit hit) {
		//get the information of the target from the prefab bullet
		target = hit;
	}
	
	/// <summary>
	/// Runs once, one second after impact, by Invoke; it relies on lastPointCamera2 having been
	/// instantiated in the same frame that scheduled it.
	/// </summary>
	void BackToNormalCamera () {
        //disable the last bullet camera and its audio listener, then delete it
        lastPointCamera2.camera.enabled = false;
        lastPointCamera2.GetComponent<AudioListener>().enabled = false;
        GameObject.Find("Sniper_Anim").GetComponent<Gun>().inAction = false;
        //set the maincamera to true since the lastbullet camera is false.
		NormalCamera.camera.enabled = true;
		gunView.camera.enabled = true;
        //Set inAction in the bullet camera script to false;
        inAction = false;
		GameObject.Find ("CameraShifter").GetComponent<AudioListener> ().enabled = true;
		Destroy(lastPointCamera2);
	}
	
	// Update is called once per frame
	void Update () {
        // Every Update looks up Sniper_Anim by name, so that object must exist and carry a Gun for
        // the whole flight.
        Vector3 targetPoint = GameObject.Find("Sniper_Anim").GetComponent<Gun>().distance;
        //find the distance between the point the gun aimed at and the bullet
        distanceToTarget = Vector3.Distance(targetPoint,gameObject.transform.position);
        //if the selection is 1, call the function LessDistance in rotateCamera
        if (GameObject.Find("Sniper_Anim").GetComponent<Gun>().selection == 1)
        {
            GameObject.FindGameObjectWithTag("BulletCamera").GetComponent<rotateCamera>().LessDistance(distanceToTarget);
        }
		
		//Keep the distance with the start of the bullet camera
		if (distanceToTarget == 2){
			//Keep the position and rotation of the bullet camera
			lastPoint = this.transform.position;
			lastRotation = this.transform.rotation;
		}

        // The slow-motion band is 7 to 10 units; slowMotionStarted makes the time change happen
        // only once per bullet even over many frames in the band.
        if (distanceToTarget < 10f && distanceToTarget > 7f)
        {
            if (!slowMotionStarted)
            {
                // At a timeScale of 0.1 the physics step becomes 0.02 * 0.1 = 0.002 seconds, so
                // physics stays smooth in slow motion.
                Time.timeScale = .1f;
                Time.fixedDeltaTime = .02f * Time.timeScale;

                slowMotionStarted = true;
            }
        }
		else if (distanceToTarget <= 5f) {
            // The impact block runs once; without impactHandled the cash, Dead call and spawns
            // would repeat every frame under 5 units.
            if (!impactHandled)
            {
                impactHandled = true;

                //disable this bulletCamera
                bulletCamera.enabled = false;
                //set everything back to normal
                Time.timeScale = 1f;
                // Restores the 0.02 second physics step that goes with a timeScale of 1.
                Time.fixedDeltaTime = .02f * Time.timeScale;


                // Cash is only given when the collider is tagged "head" and its root has one of
                // the two names below; any other root gets no cash.
                if (target.collider.tag == "head")
                {

                    if (target.collider.gameObject.transform.root.name == "MafiaCharacterOne")
                    {
                        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 40);
                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 40);
                        GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().displayShot(0);
                        gamePlay.cashPerKill += 40;
                        gamePlay.showCashOnKill = true;
                    }else if(target.collider.gameObject.transform.root.name == "TerroristPrefab"){
                        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 150);
                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 150);
                        GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().displayShot(0);
                        gamePlay.cashPerKill += 150;
                        gamePlay.showCashOnKill = true;
                    }
                }

                //Invoke Back to normal camera
                Invoke("BackToNormalCamera", 1.0f); //back to normal after 1.0 sec
                //Instantiate another bullet camera at the current position of the bullet
                lastPointCamera2 = (GameObject)Instantiate(lastPointCamera.gameObject, transform.position , transform.rotation);


                //Destroy enemy at the same time
                target.collider.gameObject.transform.root.GetComponent<StatusSniper>().Dead(0);
                //Instantiate Bullet Hit and Destroy the bullet prefab

                bulletHitPoint = (GameObject)Instantiate(bulletHit, target.point, target.transform.rotation);
                // Destroyed 0.5 seconds after BackToNormalCamera is scheduled, so that Invoke
                // still runs on this object.
                Destroy(gameObject, 1.5f);
            }
		}
		
		//Shoot Like Gun
		if (shoot){
			// The force is added only on the first Update, then shoot is cleared, so the bullet is
			// pushed once.
			gameObject.transform.forward = gameObject.transform.forward;
			gameObject.rigidbody.AddForce(gameObject.transform.forward * 2000);
			shoot = false;
		}
	}
	
	void BulletAction(){
	}
}
