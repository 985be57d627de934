using UnityEngine;

/// <summary>
/// Holds travelCounter as an inspector field; it has no behaviour of its own.
/// </summary>
public class globalVariables : MonoBehaviour {


	public float travelCounter;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
