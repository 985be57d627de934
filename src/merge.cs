/*
 * Sits on each free part (an object named Torso or Legs) and attaches, swaps or detaches it on the
 * player. While the player stands in the part's trigger, up or down input merges the part, or
 * swaps it with the attached one. RemoveParts runs each frame and detaches the attached part when
 * removeParts is set and the player is grounded. Shared playerMovement flags and the
 * CharacterController's center and height link these steps, and timed coroutines stop actions from
 * repeating.
 */
using UnityEngine;
using System.Collections;

public class merge : MonoBehaviour {
	
	GameObject player;
	playerMovement playerMove;
	components component;
	CharacterController characterCont;
	Transform cords;
	public bool switching = false;
	
	// Sound Variables
	private GameObject audioHidden;
	private soundEngine soundEngine;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		playerMove = player.GetComponent<playerMovement>();
		component = player.GetComponent<components>();
		characterCont = player.GetComponent<CharacterController>();
		cords = player.transform.Find("Cords");
		
		audioHidden = GameObject.Find("Audio");
		soundEngine = audioHidden.GetComponent<soundEngine>();  
	}

	void Update () {
		RemoveParts();
	}
		
	/// <summary>
	/// Locks for the given time. Clearing activeHidden blocks abilities, switching blocks swapping
	/// this part again, and removing blocks merging and removal. StartCoroutine runs up to the
	/// first yield at once, so the flags are set before the caller continues.
	/// </summary>
	IEnumerator WaitForSecond (float seconds) {
		component.activeHidden = false;
		switching = true;   
		playerMove.removing = true;
		yield return new WaitForSeconds(seconds);
		playerMove.removing = false;
		switching = false;   
		component.activeHidden = true;
	}

	/// <summary>
	/// Half-second removal lock, so held input does not detach or re-merge right away. It is set at
	/// once, so other merge instances see it within the same frame.
	/// </summary>
	IEnumerator WaitForSecond2 () {
		playerMove.removing = true;
		yield return new WaitForSeconds(0.5f);
		playerMove.removing = false;
	}
	
	/// <summary>
	/// Standing in a free part's trigger disables removal, and leaving the trigger enables it
	/// again.
	/// </summary>
	void OnTriggerEnter () {
		playerMove.removeParts = false;
	}
	
	void OnTriggerExit () {
		playerMove.removeParts = true;
	}
	
	void OnTriggerStay (Collider other) {
		
		if(Input.GetAxis("Vertical") > 0) {
			// bisher einziege Lösung!
			if (player.transform.FindChild("Torso") && gameObject.name == "Torso" && !player.transform.FindChild("Torso").GetComponent<merge>().switching) {
				StartCoroutine (WaitForSecond(1f));
				SwitchParts();
			} else if (!player.transform.FindChild("Torso") && gameObject.name == "Torso" && !playerMove.removing){
				MergeParts ();
				
				// Sound
				soundEngine.mergeTorsoMusic();
				soundEngine.playSoundMergeTorso();				
				
			}
		}
		if(Input.GetAxis("Vertical") < 0) {
			if (player.transform.FindChild("Legs") && gameObject.name == "Legs"  && !player.transform.FindChild("Legs").GetComponent<merge>().switching) {
				StartCoroutine (WaitForSecond(1f));
				SwitchParts();
			} else if (!player.transform.FindChild("Legs") && gameObject.name == "Legs" && !playerMove.removing){
				MergeParts ();
				
				// Sound
				soundEngine.mergeLegsMusic();
				soundEngine.playSoundMergeLegs();				
				
			}	
		}
	}
	
	void MergeParts () {
		//MERGE TORSO		
		if (Input.GetAxis("Vertical") > 0) {
			Transform torso = gameObject.transform;
			torso.parent = player.transform;
			// The player is lifted by its scale so the taller controller starts above the ground.
			// Then the torso sits one unit below the origin, and any legs are moved to two units
			// below.
			player.transform.position = player.transform.position + Vector3.up * player.transform.localScale.y;
			torso.localPosition = Vector3.down;
			collider.enabled = false;
			
			if (player.transform.FindChild("Legs")) {
				Transform legs = player.transform.Find ("Legs");
				legs.localPosition = Vector3.down*2f;
				characterCont.center = Vector3.down;
			} else {
				characterCont.center = Vector3.down/2;
			}
			// This mirrors the 1 unit that RemoveParts takes off the height and the cords shift it
			// reverses.
			characterCont.height = characterCont.height + 1f;
			cords.localPosition = new Vector3(cords.localPosition.x, cords.localPosition.y-1, cords.localPosition.z);
			// removing part system
			playerMove.torsoToRemove = true;
			playerMove.removeParts = true;
			StartCoroutine (WaitForSecond(0.5f));
		}
		//MERGE LEGS		
		if (Input.GetAxis("Vertical") < 0) {
			Transform legs = gameObject.transform;
			legs.parent = player.transform;
			player.transform.position = player.transform.position + Vector3.up * player.transform.localScale.y;
			collider.enabled = false;
			if (player.transform.FindChild("Torso")) {
				legs.localPosition = Vector3.down*2;
				characterCont.center = Vector3.down;
			} else {
				legs.localPosition = Vector3.down*1f;
				characterCont.center = Vector3.down/2;
			}
			// adjust cordsposition
			if (playerMove.cordsOn) {
				characterCont.height = characterCont.height+0.25f;
			} else {
				characterCont.height = characterCont.height+0.55f;
			}
			playerMove.cordsOn = true;
			playerMove.legsToRemove = true;
			playerMove.removeParts = true;
			characterCont.stepOffset = 0.2f;
			StartCoroutine (WaitForSecond(0.5f));
		}
		
	}
	
	void SwitchParts () {	

		// The two parts trade world positions. The free part becomes the attached child with its
		// collider off, and the old part is freed with its collider on.
		Transform firstPart = gameObject.transform;
		Vector3 positionOfFirstPart = firstPart.position;
		
		// Torso Switch
		if (name == "Torso" && player.transform.FindChild("Torso")) {
			Transform secondPart = player.transform.Find("Torso");
			firstPart.position = secondPart.position;
			secondPart.position = positionOfFirstPart;
			collider.enabled = false;
			secondPart.collider.enabled = true;
			secondPart.parent = null;
			firstPart.parent = player.transform; 
			
			// Hack for lights
			components comp = player.GetComponent<components>();
			// This runs after the reparenting, so Lights finds the new torso when it decides
			// whether the spotlight stays on.
			comp.Lights();
			// hack for switching pick after switching
			comp.drop = true;
		} else if (name == "Legs" && player.transform.FindChild("Legs")) {
			Transform secondPart = player.transform.Find("Legs");
			firstPart.position = secondPart.position;
			secondPart.position = positionOfFirstPart;
			collider.enabled = false;
			secondPart.collider.enabled = true;
			secondPart.parent = null;
			firstPart.parent = player.transform; 
		}
	}
	
	public void RemoveParts () {		
		// With legs attached, the torso is placed at -545/300 (about -1.817) and the legs at -1,
		// and the center goes back to -0.5. Without legs the center is zero.
		if (playerMove.removeParts && characterCont.isGrounded) {
			Transform legs = player.transform.Find("Legs");
			Transform torso = player.transform.Find("Torso");
			
			// Remove Torso
			if(Input.GetAxis("Vertical") > 0 && !playerMove.removing){
				StartCoroutine (WaitForSecond2());
				if (torso != null) {
					if (legs != null) {
						characterCont.center = Vector3.down/2;
						legs.transform.localPosition = Vector3.down;
						torso.transform.localPosition = Vector3.down*545/300;
					} else {
						characterCont.center = Vector3.zero;
						if (playerMove.cordsOn) {
							torso.transform.position += Vector3.down/30;
						}
					}
					component.drop = true;
					
					// SoundsW
					soundEngine.removeTorsoMusic();
					soundEngine.playSoundRemoveTorso();
					
					playerMove.torsoToRemove = false;
					torso.parent = null;
					// The torso is unparented first, so Lights no longer finds it and turns the
					// spotlight off.
					component.Lights();
					// Move Parts to Z-Axis so there is no "mispositioning"
					torso.transform.position += Vector3.forward/30*3;
					torso.collider.enabled = true;
					cords.localPosition = new Vector3(cords.localPosition.x, cords.localPosition.y+1, cords.localPosition.z);		
					characterCont.height = characterCont.height -1f;
				}
			}

			// Remove Legs
			if (Input.GetAxis("Vertical") < 0 && !playerMove.removing){
				StartCoroutine (WaitForSecond2());
				if (legs != null) {
					if (torso != null) {
						characterCont.center = Vector3.down/2;
					} else {
						characterCont.center = Vector3.zero;
					}
					characterCont.stepOffset = 0.1f;
					legs.transform.position += Vector3.forward/30*3;
					legs.parent = null;
					legs.collider.enabled = true;
					// Only 0.25 is taken off the height and cordsOn stays true. Once legsToRemove
					// is cleared, playerMovement removes the remaining 0.3 on the next frame the
					// player stands still.
					characterCont.height = characterCont.height - 0.25f;	
					playerMove.legsToRemove = false;
					
					// Sounds
					soundEngine.removeLegsMusic();
					soundEngine.playSoundRemoveLegs();
				}
			}
		}		
	}	
}
