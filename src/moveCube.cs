using UnityEngine;

public class moveCube : MonoBehaviour {
    public float moveSpeed = 1.0f;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    // Multiply the input by your preferred speed and modify it by
        // Time.deltaTime (which turns it from a per-frame speed into a per-second speed
        float translation = Input.GetAxis("Horizontal") * moveSpeed;
        translation *= Time.deltaTime;
        // Translate defaults to local space, so this moves along the object's own x axis.
        transform.Translate(translation, 0, 0);
    }
}
