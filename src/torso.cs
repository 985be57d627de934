using UnityEngine;

/// <summary>
/// Torso part; while attached, each Torso press with no vertical input runs the ability for the
/// chosen mode.
/// </summary>
public class torso : MonoBehaviour {	
	public enum Mode {
		Arms,
		Lights,
		Shield,
		Drill,
		Cannon
	}
	public torso.Mode activeTorso = Mode.Arms;
	GameObject player;	
	components component;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		component = player.GetComponent<components>();
	}
	
	void Update () {
		// Vertical must be zero because up and down are used for merging and removing parts.
		if (transform.IsChildOf(player.transform) && Input.GetAxis("Vertical") == 0 && component.activeHidden && Input.GetButtonDown("Torso") ) {
				switch (activeTorso) {
				case torso.Mode.Arms:
					component.Arms();
					break;
				case torso.Mode.Lights:
					component.Lights();
					break;
				case torso.Mode.Shield:
					component.Shield();
					break;
				case torso.Mode.Drill:
					component.Drill();
					break;
				case torso.Mode.Cannon:
					component.Cannon();
					break;
				}
		}
	}
}
