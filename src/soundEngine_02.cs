using UnityEngine;

/// <summary>
/// Holds no behaviour; both hooks are empty.
/// </summary>
public class soundEngine_02 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
