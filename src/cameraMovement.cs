/*
 * Puts the camera at the player's position plus an offset each frame and changes only the offset's
 * height. Rising in the air shrinks it, falling faster than 1 unit per second grows it back, and
 * landing restores 0.4. The position is set before the offset is updated, so each change shows on
 * the next frame.
 */
using UnityEngine;

public class cameraMovement : MonoBehaviour {
	
	#region Variables
	GameObject player; 
	playerMovement playerMove;
	Transform playerTransform;	
	Vector3 cameraOrientationVector = new Vector3 (0, 0.4f, -3);
	CharacterController characterCont;
	#endregion
	
	#region Start
	void Start(){
		player = GameObject.Find ("Player");
		playerTransform = player.transform;	
		playerMove = player.GetComponent<playerMovement>();
		characterCont = player.GetComponent<CharacterController>();
	}
	#endregion 
		
	#region Update
	public void Update () {
		transform.position = playerTransform.position + cameraOrientationVector;	
		if(!characterCont.isGrounded && playerMove.moveVector.y > 0) {
			if (cameraOrientationVector.y != 0) {
				// The offset shrinks by 10% per frame: 0.4, 0.36, 0.324 and so on.
				cameraOrientationVector = new Vector3 (0, cameraOrientationVector.y * 0.9f, -3);
			}
		} else if (playerMove.moveVector.y < -1 && cameraOrientationVector.y < 0.4f) {
			if (player.transform.Find("Legs") != null) {
				if(player.GetComponentInChildren<legs>().activeLegs != legs.Mode.Jetpack){
					// The offset grows back by multiplying, so from 0.1 the next values are 0.1365
					// and then about 0.184. The last step can pass 0.4 (0.35 gives 0.4615), and
					// after that this branch no longer applies. With a jetpack attached, the
					// offset does not grow back while falling.
					cameraOrientationVector = new Vector3 (0, (cameraOrientationVector.y + 0.005f) * 1.3f, -3);
				}
			} else if (player.transform.Find("Legs") == null) {
					cameraOrientationVector = new Vector3 (0, (cameraOrientationVector.y + 0.005f) * 1.3f, -3);	
			}	
		} else if (characterCont.isGrounded) {
			if (player.transform.Find("Legs") != null) {
				// On the ground with a jetpack, the offset eases back by (y + 0.01) * 1.2 per
				// frame instead of jumping straight to 0.4.
				if (player.GetComponentInChildren<legs>().activeLegs == legs.Mode.Jetpack && cameraOrientationVector.y < 0.4f){
					cameraOrientationVector = new Vector3 (0,(cameraOrientationVector.y + 0.01f) * 1.2f, -3);	
				} else {
					cameraOrientationVector = new Vector3 (0, 0.4f, -3);	
				}
			// Complete hacking, nicht schön, geht aber!
			} else {
				cameraOrientationVector = new Vector3 (0, 0.4f, -3);
			}		
		}
	}
	#endregion
}
