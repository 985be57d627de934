/*
 * Holds the player's part abilities and the per-frame bookkeeping for parts. Start saves the
 * baseline run speed, gravity and controller radius, which the abilities later scale and restore.
 * The legs and torso scripts call the ability methods. Update carries or releases the picked
 * object and, while grounded, resets the speed and gravity that Wheels or Jetpack changed.
 * playerMovement calls checkDrillPosition every frame, and merge toggles activeHidden and calls
 * Lights and drop.
 */
using UnityEngine;

public class components : MonoBehaviour {
	#region Variables
	playerMovement playerMove;
	CharacterController characterCont;
	
	#region Torso Variables
	Transform spotLight;
	public Transform pick;
	public GameObject destroy;
	public bool drop = false;
	#endregion
	
	#region Legs Variables
	// Legs Wheels
	public float wheels = 3;
	
	#endregion

	/// <summary>
	/// Gates ability dispatch in legs and torso and also gates Lights and Drill. merge clears it
	/// for the length of a merge or switch delay.
	/// </summary>
	public bool activeHidden = true;
	
	// Default Variables of the player script
	float runSpeed;
	float gravity;
	float characterContRadius;
	Transform characterContTransform;
	
	// Sound Variables
	private GameObject audioHidden;
	private soundEngine soundEngine;
	#endregion
	
	#region Start
	void Start () {
		playerMove = gameObject.GetComponent<playerMovement>();	
		characterCont = gameObject.GetComponent<CharacterController>();	
		
		//Torso
		spotLight = gameObject.transform.Find("Spotlight");
		
		// Default Variables of the player script
		runSpeed = playerMove.runSpeed;
		gravity = playerMove.gravity;
		characterContRadius = characterCont.radius;
		characterContTransform = characterCont.transform;
		
		audioHidden = GameObject.Find("Audio");
		soundEngine = audioHidden.GetComponent<soundEngine>();  
	}
	#endregion
	
	#region Update
	void Update () {
				
		//Drop and Pick Torso
		if(pick != null && gameObject.transform.FindChild(pick.name)){
			
			// Dropping Pick
			if(drop) {
				// Release step: Arms sets drop while the object is held, and clearing drop here
				// makes the release run only once.
				pick.parent = null;
				pick.rigidbody.useGravity = true;
				pick.collider.enabled = true;
				drop = false;
			// Picking Pick
			} else {
				// Holds the object beside the player on the last facing side. A localScale.x of 3
				// gives 3 - (3 - 1) / 2 = 2, so the object sits at x = 2 (or -2 when facing left)
				// and y = -1.
				if(playerMove.lastDirection >= 0) {
					gameObject.transform.Find(pick.name).localPosition = new Vector3(gameObject.transform.Find(pick.name).transform.localScale.x-(gameObject.transform.Find(pick.name).transform.localScale.x-1)/2,-1,0);
				}
				else if(playerMove.lastDirection < 0) {
					gameObject.transform.Find(pick.name).localPosition = new Vector3(-gameObject.transform.Find(pick.name).transform.localScale.x+(gameObject.transform.Find(pick.name).transform.localScale.x-1)/2,-1,0);
				}
				
			}
		}
		
		// Legs
		if (characterCont.isGrounded) {	
			// Wheels keeps its doubled speed on the ground, while Jetpack sets the speed to 0 on
			// the ground. Restoring gravity undoes the halving done by Jetpack.
			legs legs = gameObject.GetComponentInChildren<legs>();
			// Reset Runspeed for Ground usage
			if (legs != null) {
				if (legs.activeLegs != legs.Mode.Wheels) {
					playerMove.runSpeed = runSpeed;
				}
				if (legs.activeLegs == legs.Mode.Jetpack) {
					playerMove.runSpeed = 0;
				}
			}
			// Ground acceleration of gravity
			playerMove.gravity = gravity;	
		}
	}
	#endregion
	
	//Functions for different abilities:
	
	#region Legs
	public void Legs () {
	}	
	
	public void Jump () {
		if(Input.GetButtonDown("Jump")){
			if(characterCont.isGrounded){
				// The jump velocity is only set when grounded. The extra ProcessMovement call
				// applies it in this same frame.
				playerMove.verticalVelocity = playerMove.jumpForce;
			}          
            playerMove.ProcessMovement();
		}
	}
	
	public void Wheels () {
		if(Input.GetButtonDown("Jump")){
			// Each press toggles the speed: a baseline of 10 becomes 20, and any other value goes
			// back to the baseline. The smoke trail follows the same state.
			if (playerMove.runSpeed == runSpeed) {
				playerMove.runSpeed = runSpeed*2;
				gameObject.transform.Find("Legs/LegPlane/Smoke Trail").particleEmitter.emit = true;
			} else {
				playerMove.runSpeed = runSpeed;	
				gameObject.transform.Find("Legs/LegPlane/Smoke Trail").particleEmitter.emit = false;
			}
			soundEngine.playWheels2();
		}
	}
	
	public void Jetpack () {
		// This runs on every frame Jump is held. It halves run speed and gravity, sets an upward
		// velocity of jumpForce / 5 (3 when jumpForce is 15), and then moves the player an extra
		// step.
		playerMove.runSpeed = runSpeed /2;
		playerMove.verticalVelocity = playerMove.jumpForce/5;
		playerMove.gravity = gravity /2;
		playerMove.ProcessMovement();
	}

	public void Magnet () {
		
	}
	#endregion

	#region Torso
	public void Arms () {
		// If the picked object is already a child of the player, its physics are restored and drop
		// lets Update unparent it. Otherwise it is parented to the player with physics off, and
		// Update positions it next frame.
		if(pick != null){
			if(gameObject.transform.Find(pick.name)){
				drop = true;
				pick.rigidbody.useGravity = true;	
				pick.collider.enabled = true;
			} else {
				pick.parent = playerMove.transform;
				drop = false;
				pick.rigidbody.useGravity = false;
				pick.collider.enabled = false;
			}
		}
	}	

	public void Lights () {
		if (Input.GetButtonDown("Torso") && activeHidden) {
			// The spotlight toggles on a Torso press. The check below then forces it off unless
			// the torso attached now is in Lights mode, so the light goes out when merge swaps or
			// removes the torso.
			if (spotLight.gameObject.activeSelf) {
				spotLight.gameObject.SetActive (false);
			} else {
				spotLight.gameObject.SetActive (true);
			}		
		}
		if (gameObject.GetComponentInChildren<torso>() != null) {
			if(gameObject.GetComponentInChildren<torso>().activeTorso != torso.Mode.Lights) {
				spotLight.gameObject.SetActive (false);	
			}
		} else {
			spotLight.gameObject.SetActive (false);	
		}
	}
	
	public void Shield () {
	}
	
	public void Drill () {
		// The effects child is detached before destroy is deactivated, so its sound and particles
		// keep playing.
		if (Input.GetButtonDown("Torso") && activeHidden && destroy != null){
			if(destroy.transform.FindChild("effects") != null){
				destroy.transform.FindChild("effects").audio.Play();
				if (destroy.transform.FindChild("effects/particleEffect") != null){
					destroy.transform.FindChild("effects/particleEffect").particleEmitter.emit = true;
				}
				destroy.transform.Find("effects").parent = null;
			} else {
				Debug.Log ("NULLERROR");	
			}
			destroy.SetActive(false);
		}
	}
	
	public void Cannon () {
	
	}
	#endregion
	
	public void checkDrillPosition() {
		// With a drill mounted, the controller radius doubles and the drill sits one unit toward
		// the facing side. Any other case restores the radius saved in Start.
		if(gameObject.transform.FindChild("Torso")) {
			if(gameObject.transform.FindChild("Torso").transform.FindChild("Drill")) {
				characterCont.radius = characterContRadius*2;
				if(playerMove.lastDirection >= 0) {
					gameObject.transform.FindChild("Torso").transform.FindChild("Drill").localPosition = new Vector3(1,0,0);
				}
				else if(playerMove.lastDirection < 0) {
					gameObject.transform.FindChild("Torso").transform.FindChild("Drill").localPosition = new Vector3(-1,0,0);
				}
			} else {
				characterCont.radius = characterContRadius;
			}
		} else {
			characterCont.radius = characterContRadius;	
		}
	}
}
