using UnityEngine;

public class lamppuTesti : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Needs an Animation component; the clip then repeats until stopped.
        animation.wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
