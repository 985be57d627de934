using UnityEngine;

public class moveCamera : MonoBehaviour {

    private bool scrollingMode;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
                                    
    }
}
