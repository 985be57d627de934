/*
 * When the object named "Jetpack_hitbox" enters, stops the gas emitter if there is one and
 * activates the fire object.
 */
using UnityEngine;

public class gasTrigger : MonoBehaviour {
	public GameObject gas;
	public GameObject fire;
	

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Jetpack_hitbox")
		{
			ParticleEmitter pe = gas.transform.GetComponent<ParticleEmitter>();
			if(pe != null){
				pe.emit = false;
			}
			fire.SetActive(true);
		}
	}
}
