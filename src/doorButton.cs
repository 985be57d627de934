/*
 * Opens a door while a solid collider stays in the trigger and closes it on exit.
 */
using UnityEngine;

public class doorButton : MonoBehaviour {

    public int inside = 0;
    public GameObject target;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    void OnTriggerStay(Collider other) {
        if (other.isTrigger) return;
        // inside is set to 1 rather than counted. One exit brings it to 0 and closes the door, and
        // a collider still inside sets it back on its next stay call.
        inside = 1;
        target.animation.PlayQueued("puristin_kentta_ovi", QueueMode.PlayNow);
    }
    void OnTriggerExit(Collider other) {
        --inside;
        if (inside < 1) {
            target.animation.CrossFade("puristin_kentta_ovi_kiinni", 0.2f);
        }
    }
}
