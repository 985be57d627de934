/*
 * Animates a pressure button from the number of solid colliders on it. Each solid collider that
 * enters plays "button_down" at once. The button rises only when the last one leaves; with two
 * inside and one leaving, inside is 1 and it stays down.
 */
using UnityEngine;

public class buttonAnimation : MonoBehaviour {
    public int inside = 0;
    public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}
    void OnTriggerEnter(Collider other) {
        if (other.isTrigger)return;
        inside++;
        target.animation.PlayQueued("button_down", QueueMode.PlayNow);
    }
    void OnTriggerExit(Collider other) {
        if (other.isTrigger)return;
        --inside;
        if (inside < 1) {
            target.animation.CrossFade("button_up",0.05f);
        }
    }   
}
