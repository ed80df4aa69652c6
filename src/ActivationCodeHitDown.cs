using UnityEngine;

//HitDown class
public class ActivationCodeHitDown: MonoBehaviour {
	//define a patrolBehavior script
	public PatrolBehavior PatrolBehaviorVar;
	//define a MarineTroopHitDownToRun script
	public MarineTroopHitDownToRun TestingAI_stand_var;
	//define a destination point
	public Transform destinationPoint;
	//define the walk speed
	public float patrolWalkSpeed;
	//Run Animation
	public AnimationClip runAnim;
	//define a boolean
	public bool manuallyActivated;
	/// <summary>
	/// Only read when manuallyActivated is true; it lets other code start the run instead of the
	/// fire input.
	/// </summary>
	[HideInInspector] public bool activate;

    //------------Game Manager Variable-------------//
    //define a script for the game manager
    private GamePlayScript gameManagerScript;
    //-------End of the game manager variable-------//
	//returns the destination point as a vector object
	Vector3 GetCurrentDestination(){
		return destinationPoint.position;
	}
	void Start () {
        //get the instance of the game manager
        gameManagerScript = GameObject.Find("GamePlayManager").GetComponent<GamePlayScript>();
	}
	
	/// <summary>
	/// Each unpaused frame of the run restarts the run animation, faces the destination and steps
	/// toward it until it is within 0.3 units.
	/// </summary>
	void Update () {
        //if the game is on play
        if (!gameManagerScript.isPause)
        {
            //if fire button is pressed or the the boolean value of this script is true
            if ((FPSInputController.attack && manuallyActivated == false) || (manuallyActivated == true && activate == true))
            {
                resumeAnimation();
                //ensure that the PatrolBehaviorVar script has been attached to this object or the script is exists
                if (PatrolBehaviorVar != null)
                {
                    //Then disable it so rotating will not happen
                    PatrolBehaviorVar.enabled = false;
                }

                //Remove all constraints of the enemy
                rigidbody.constraints = RigidbodyConstraints.None;
                //play the run animation
                animation.CrossFade(runAnim.name, 0.2f, PlayMode.StopAll);
                //get the destination point (Vector 3 of the destinationPoint)
                Vector3 destinationPos = GetCurrentDestination();
                //set the forward direction of the enemy to the destination (angle)
                transform.forward = destinationPos - transform.position;
                //Move the enemy to the direction he was facting with the defined speed
                transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);

                //If the difference of the position of the destination and the position of the enemy is less than 0.3f
                if ((GetCurrentDestination() - transform.position).magnitude < 0.3f)
                {
                    //Then enable the TestingAI_stand_var object
                    TestingAI_stand_var.enabled = true;
                    // Only manually activated enemies ask the stand script to spawn an enemy on
                    // arrival.
                    if (manuallyActivated)
                    {//check if its manually activated
                        TestingAI_stand_var.instantiateEnemyFunction();//instantiate
                    }
                    //disable this script
                    this.enabled = false;
                }
            }
        }else{
            //freezz the enemy's position when the game is paused
            rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            //pause the enemy's animation
            pauseAnimation();
        }
	}

    //function to pause the animation
    private void pauseAnimation(){
        // Speed 0 marks the clip as paused; resumeAnimation looks for that value.
        animation[runAnim.name].speed = 0;
    }
    //function to resume animation
    private void resumeAnimation(){
        // Only puts back a speed of 0, so any other speed set elsewhere is kept.
        if(animation[runAnim.name].speed == 0)
        {//if the animation is still 0 (paused)
            animation[runAnim.name].speed = 1f;//set it to 1
        }
    }
}
//end of class
