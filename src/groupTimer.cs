/*
 * Runs a repeating on/off cycle for this object's children. Start collects the child kill trigger,
 * particle emitters and audio sources, then starts one coroutine. Each pass turns emission and
 * sound on, sets the kill trigger after killTriggerDelay, and switches emission and the trigger
 * off after onTime.
 */
using UnityEngine;
using System.Collections;

public class groupTimer : MonoBehaviour {
    public bool on;
    public float time_on;
    public float time_off;
    public bool stop;
    private killTrigger kt;

    public ParticleEmitter[] emitters;

    public AudioSource[] clips;

    public float killTriggerDelay;
	// Use this for initialization
	void Start () {
        kt = gameObject.GetComponentInChildren<killTrigger>();

        emitters = gameObject.GetComponentsInChildren<ParticleEmitter>();

        clips = gameObject.GetComponentsInChildren<AudioSource>();

        StartCoroutine(startCycle(time_on, time_off));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator startCycle(float onTime, float offTime) {
        // The wait after each on phase is time_on minus killTriggerDelay; with time_on 3 and delay
        // 1, the next cycle starts 2 seconds after emission stops.
        float triggerOnTime = time_on - killTriggerDelay;
        // stop is checked only here, so setting it lets the current cycle finish.
        while (!stop) {
            foreach (ParticleEmitter p in emitters) {
                p.emit = true;
            }

            foreach (AudioSource aud in clips) {
                aud.audio.Play();
            }

            yield return new WaitForSeconds(killTriggerDelay);
            kt.setKill(true);
            yield return new WaitForSeconds(onTime);

            foreach (ParticleEmitter p in emitters) {
                p.emit = false;
            }

            kt.setKill(false);
            yield return new WaitForSeconds(triggerOnTime);
        }
    }
}
