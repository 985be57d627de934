using UnityEngine;

/// <summary>
/// Moves the player with a CharacterController on the x-y plane and handles pause, restart, lives
/// and respawn.
/// </summary>
public class playerMovement : MonoBehaviour {
	
	#region Variables
	public float acceleration = 0.0f;
	public float gravity = 40;
	public float terminalVelocity = 30;
	public float jumpForce = 15;
	public float moveSpeed = 3;
	public float runSpeed = 10;
	public float maxMoveSpeed = 20;
	
	public Vector3 spawningPosition;
	
	// Physics variables
	public CharacterController characterCont;
	private components component;
	
	// Cable variables
	private Transform cords;
	
	// Camera scripting
	cameraMovement_2 camera;
	
	// Removin part switching bool
	public bool removeParts = false;
	public bool legsToRemove = false;
	public bool torsoToRemove = false;
	public bool removing = false;
	public bool cordsOn = false;
	
	// Life variables
	public float lives = 3;
	
	// Pausing
	public bool paused = false;
	
	public Vector3 moveVector { get; set; }	
	public float verticalVelocity { get; set; }
	
	//last direction of movement
	public float lastDirection;	
	
	// Sound Variables
	private GameObject audioHidden;
	private soundEngine soundEngine;
	#endregion
	
	#region Start
	void Start () {
		
		// Sound Variables
		audioHidden = GameObject.Find("Audio");
		soundEngine = audioHidden.GetComponent<soundEngine>();
		
		camera = GameObject.Find("Main Camera").GetComponent<cameraMovement_2>();
		lives = 3;
	}
	#endregion
	
	#region Awake
	void Awake () {
		// Fetched in Awake so other scripts reading characterCont in their Start find it set.
		characterCont = gameObject.GetComponent("CharacterController") as CharacterController;
		component = gameObject.GetComponent("components") as components;	
		cords = gameObject.transform.Find("Cords");
		spawningPosition = gameObject.transform.position;
	}
	#endregion
	
	#region Update
	void Update () {		
		
		Move (); 
		ProcessMovement ();
		
		// Regulates z-Position of the player
		if(gameObject.transform.position.z != 0) {
			gameObject.transform.rotation = Quaternion.identity;
			gameObject.transform.position = new Vector3(gameObject.transform.position.x-lastDirection/100, gameObject.transform.position.y, 0);
		}
		// Adjust cords position when the player are standing still
		if (moveVector.x == 0 && cordsOn && !legsToRemove) {
			characterCont.height -= 0.3f;
			cordsOn = false;
		} 
		
		// Pause input and actions
		if(Input.GetButtonDown("Pause")){
			if (paused){
				paused = false;
			} else {
				paused = true;
			}
		}
		
		// Dies with "R"
		if (Input.GetButtonDown("Restart")){
			// Lives are reset after the reload call; the reload takes effect at the end of the
			// frame.
			Application.LoadLevel(Application.loadedLevel);
			lives = 3;
		}
		
		
		component.checkDrillPosition();
		camera.checkCameraPosition();
	}
	#endregion
	
	#region Movement
	public void Move () {
		float deadzone = 0.1f;
		
		// Gravity for movement	
		verticalVelocity = moveVector.y;
		// Clear vector to prevent multiple button presses
		moveVector = Vector3.zero;
		
		if (!paused) {
			if (Input.GetAxis("Horizontal") > deadzone || Input.GetAxis("Horizontal") < -deadzone) {
				moveVector += new Vector3(Input.GetAxis("Horizontal"), 0,0);
				lastDirection = moveVector.x; 
				// Adjust cords position when the player is moving
				if (!cordsOn && !legsToRemove) {
					// Lifts the player by 0.06 before growing the height by 0.3, keeping the feet
					// on the ground.
					gameObject.transform.position = gameObject.transform.position + Vector3.up*0.2f*3/10;
					characterCont.height += 0.3f;
					cordsOn = true;
				}
				// Regulates Spotlight orientation
				if (lastDirection > 0) {
					gameObject.transform.Find("Spotlight").localPosition = Vector3.right*2 + Vector3.forward*gameObject.transform.Find("Spotlight").localPosition.z;
				} else if (lastDirection < 0) {
					gameObject.transform.Find("Spotlight").localPosition = Vector3.left*2 + Vector3.forward*gameObject.transform.Find("Spotlight").localPosition.z;
				}
			}
		}
		//Movement speed
		if (!legsToRemove) {
			moveVector *= moveSpeed;
		} else { 
			moveVector *= runSpeed;
		}
	}
	#endregion

	#region Process
	public void ProcessMovement () {
		// Acceleration on the x-axis
		moveVector = new Vector3(moveVector.x+acceleration, verticalVelocity,0);
		
		// Gravity calculation
		if (moveVector.y > -terminalVelocity) {
			moveVector = new Vector3(moveVector.x,moveVector.y-gravity*Time.deltaTime,0);
		}	
		// Stop gravitation when collision with ground is true
		if (characterCont.isGrounded) {
			// Grounded fall speed is clamped to -1 so isGrounded stays true without building up
			// speed.
			if (moveVector.y < -1) {
				moveVector = new Vector3(moveVector.x ,-1, 0);
			}
		}
		
		// Sets sideways rotation for 3D effect
		gameObject.transform.rotation = Quaternion.identity;
		
		// Move Player
		if (!paused) {
			characterCont.Move (moveVector*Time.deltaTime);
		}
	}
	#endregion
	
	#region Respawn
	public void Respawn () {
		// Each call costs half a life; only every second call, when the result is not a whole
		// number, fades out and respawns. From 3: 2.5 respawns, 2 returns.
		lives -= 0.5f;
		// Sakrileg, aber der einzige Weg ein Float auf "Ganzzahlig" abzufragen, Fix ist zu heftig o.O
		if(lives % 1 == 0) {
			return;
		} else {
			this.transform.GetComponentInChildren<cameraFadeOutTest>().FadeOut();
		}
		Debug.Log (lives);
		// At 0.5 the level reloads instead of respawning.
		if(lives <= 0.5f) {
			Application.LoadLevel(Application.loadedLevel);
			lives = 3;
		} else {
			gameObject.transform.position = spawningPosition;
			camera.resetCamera ();
		}
	}
	#endregion
}
