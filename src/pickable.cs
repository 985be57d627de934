/*
 * While a collider named Player stays in this trigger, puts this object's parent into the player's
 * empty components.pick slot. Leaving clears the slot.
 */
using UnityEngine;

public class pickable : MonoBehaviour {

	GameObject player;
	components component;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		component = player.GetComponent<components>();
	}

	void OnTriggerStay(Collider other){
		if(other.name=="Player" && component.pick == null){
			component.pick = transform.parent;
		}
	}

	void OnTriggerExit(Collider other){
		if(other.name=="Player"){
			component.pick = null;
		}
	}
}
