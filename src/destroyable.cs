/*
 * Marks and breaks a destructible object. While the Player is inside the trigger, the player's
 * components.destroy holds this object's root. When the source object enters, the parent plays its
 * effects and has its mesh and collider turned off, and both come back after respawnAfter seconds
 * when that value is positive. The parent field is set in OnTriggerEnter and read later by both
 * coroutines.
 */
using UnityEngine;
using System.Collections;

public class destroyable : MonoBehaviour {

	private GameObject player;
	private components component;
	
	//declaring gameobjects
	public GameObject source;
	private GameObject parent;

	public float respawnAfter;
	

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		component = player.GetComponent<components>();
	}
	IEnumerator WaitForSecond(float wait){
		yield return new WaitForSeconds(wait);
		parent.transform.GetComponent<MeshRenderer>().enabled = true;
		parent.transform.GetComponent<BoxCollider>().enabled = true;
	}
	IEnumerator WaitForSecond2(float wait){
		yield return new WaitForSeconds(wait);
		// Stops the particle burst that OnTriggerEnter started half a second earlier.
		parent.transform.FindChild("effects/particleEffect").particleEmitter.emit = false;
	}

	void OnTriggerEnter(Collider other)	{

		if(other.collider.name == "Player")
		{
			component.destroy = transform.root.gameObject;
		}

		//sjek som destroyer hele greia...
		if(other.transform == source.transform)
		{
			parent = transform.parent.gameObject;

			//checking for effects
			if (parent.transform.FindChild("effects") != null)
			{
				//checking for lydeffekt
				(parent.transform.FindChild("effects")).audio.Play();
				
				//checking for body
				if(parent.transform.FindChild("effects/particleEffect") != null)
				{
					parent.transform.FindChild("effects/particleEffect").particleEmitter.emit = true;
					StartCoroutine(WaitForSecond2(0.5f));
				}
			}
			else
			{
				Debug.Log ("NULLERROR");
			}
			
			//setterscript
			parent.transform.GetComponent<MeshRenderer>().enabled = false;
			parent.transform.GetComponent<BoxCollider>().enabled = false;
		// A respawnAfter of zero or less leaves the parent hidden for good.
		if(respawnAfter > 0){

			StartCoroutine(WaitForSecond(respawnAfter));
		}
		}
	}
	void OnTriggerExit(Collider other){

			if(other.collider.name == "Player")
			{
				component.destroy = null;
			}
		}
}
