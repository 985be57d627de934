/*
 * Dispatches the selected leg mode to the matching ability on the player's components script,
 * which Start finds through the object tagged Player.
 */
using UnityEngine;

public class legs : MonoBehaviour {
	public enum Mode {
		Legs,
		Jump,
		Wheels,
		Jetpack,
		Magnet
	}
	public legs.Mode activeLegs = Mode.Legs;
	GameObject player;
	components component;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		component = player.GetComponent<components>();
	}

	
	void Update () {
		// This fires on every frame that Jump is held, and only while the part is attached,
		// vertical input is idle and activeHidden is set. Jump and Wheels check GetButtonDown
		// again, so they act once per press; Jetpack acts on every held frame.
		if (transform.IsChildOf(player.transform) && Input.GetAxis("Vertical") == 0 && component.activeHidden && Input.GetButton("Jump")) {
			switch (activeLegs) {
				case legs.Mode.Legs:
					component.Legs();
					break;
				case legs.Mode.Jump:
					component.Jump();
					break;
				case legs.Mode.Wheels:
					component.Wheels();
					break;
				case legs.Mode.Jetpack:
					component.Jetpack();
					break;
				case legs.Mode.Magnet:
					component.Magnet();
					break;
			}
		}
	}
}
