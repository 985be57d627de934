/*
 * Runs a ball-and-cans sequence once trigger_ballCrash has set start_next_round. Start stores each
 * can's Animation in the order of cans. checkStartRolling stops all clips and plays the crash on
 * the first can and the roll on this object.
 */
using UnityEngine;

public class startRollingAni : MonoBehaviour {
    public bool start_next_round = false;
    public GameObject[] cans;
    Animation[] canAnimations;
    ParticleEmitter explosion;
	// Use this for initialization
	void Start () {
        canAnimations = new Animation[cans.Length];
        int i = 0;
        foreach (GameObject can in cans) {
            canAnimations[i] = can.animation;
            ++i;
        }
        // The explosion is taken from a sibling named "Small explosion" under this object's
        // parent.
        explosion = transform.parent.FindChild("Small explosion").GetComponent<ParticleEmitter>();
	}

    public void checkStartRolling() {
        if (start_next_round) {
            animation.Stop();
            foreach (Animation cana in canAnimations) {
                cana.Stop();
            }
            // Assumes cans has at least one element.
            canAnimations[0].Play("can_crahses_ball");
            animation.Play("ball_rolling_down");
        }
    }

    public void runExplosion() {
        explosion.emit = true;
    }
}
