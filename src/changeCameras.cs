/*
 * Cycles five cameras with the V key, keeping exactly one enabled. Start shows cam1, and each
 * press moves to the next: cam1 → cam2 → … → cam5 → cam1.
 */
using UnityEngine;

public class changeCameras : MonoBehaviour {

	public Camera cam1;
	public Camera cam2;
	public Camera cam3;
	public Camera cam4;
	public Camera cam5;

	// Use this for initialization
	void Start () {
		cam1.enabled = true;
		cam2.enabled = false;
		cam3.enabled = false;
		cam4.enabled = false;
		cam5.enabled = false;
	
	}

	void Update(){

		// The else-if chain lets a single press advance only one step per frame. If several
		// cameras are enabled, the first one in order decides the next camera and the rest are
		// switched off. If none is enabled, V does nothing.
		if(Input.GetKeyDown(KeyCode.V) && cam1.enabled){
			cam1.enabled = false;
			cam2.enabled = true;
			cam3.enabled = false;
			cam4.enabled = false;
			cam5.enabled = false;
		} else if(Input.GetKeyDown(KeyCode.V) && cam2.enabled) {
			cam1.enabled = false;
			cam2.enabled = false;
			cam3.enabled = true;
			cam4.enabled = false;
			cam5.enabled = false;
		} else if(Input.GetKeyDown(KeyCode.V) && cam3.enabled) {
			cam1.enabled = false;
			cam2.enabled = false;
			cam3.enabled = false;
			cam4.enabled = true;
			cam5.enabled = false;
		} else if(Input.GetKeyDown(KeyCode.V) && cam4.enabled) {
			cam1.enabled = false;
			cam2.enabled = false;
			cam3.enabled = false;
			cam4.enabled = false;
			cam5.enabled = true;
		} else if(Input.GetKeyDown(KeyCode.V) && cam5.enabled) {
			cam1.enabled = true;
			cam2.enabled = false;
			cam3.enabled = false;
			cam4.enabled = false;
			cam5.enabled = false;
		}




	}
}
