using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no effect at runtime.
/// </summary>
public class flatKiller_2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
