using UnityEngine;

public class TextColor : MonoBehaviour {

		public Color color;

		void Awake(){
		// Accessing material creates a per-object copy, so only this object is tinted.
		transform.GetComponent<MeshRenderer>().material.SetColor("_Color", color);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
