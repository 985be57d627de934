/*
 * Drives a can that crashes and is lifted out once trigger_fall has set start_next_round. Until
 * then, tryFall does nothing.
 */
using UnityEngine;

public class destroyAndFloatCan : MonoBehaviour {
    public bool start_next_round = false;
    public GameObject floatingCan;
    
	// Use this for initialization
	void Start () {
	
	}
	
    public void tryFall() {
        if (start_next_round) {
            animation.Play("melted_metal_crash");
            // The rise clip plays at once and the float clip is queued to follow it on
            // floatingCan.
            floatingCan.animation.Play("melted_metal_picker_rise");
            floatingCan.animation.PlayQueued("melted_metal_picker_float");
        }
    }
    public void stopSparks() {
        // Turns off the "Sparks" child emitter that trigger_fall switched on.
        this.transform.FindChild("Sparks").particleEmitter.emit = false;
    }
    public void destroyThis() {
        enabled = false;
    }
}
