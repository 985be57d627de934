using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it to an object changes nothing at runtime.
/// </summary>
public class animationScript : MonoBehaviour {
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }	
}
