/*
 * Runs a flame jet in a repeating cycle after an initial delay of delayTime. The flame appears
 * first, the child killTrigger is armed killTriggerDelay later, and then both go off together for
 * time_off.
 */
using UnityEngine;
using System.Collections;

public class flameTimer : MonoBehaviour
{

    public float delayTime;
    public bool on;
    public float time_on;
    public float time_off;
    public bool stop;
    killTrigger kt;
    public float killTriggerDelay = 0f;

    // Use this for initialization
    void Start()
    {
    	// kt must exist among this object or its children, because startCycle calls it on every
    	// cycle.
    	kt = gameObject.GetComponentInChildren<killTrigger>(); 
        StartCoroutine(startDelay());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator startDelay()
    {
        yield return new WaitForSeconds(delayTime);
        StartCoroutine(startCycle(time_on, time_off));
    }

    IEnumerator startCycle(float onTime, float offTime)
    {
        // With time_on 3 and killTriggerDelay 0.5, the flame shows for 3 s but is lethal for only
        // 2.5 s.
        float triggerOnTime = onTime - killTriggerDelay;
        // stop is read only at the top of the loop, so setting it lets the current cycle finish.
        while (!stop)
        {
            gameObject.particleEmitter.emit = true;
            audio.Play();
            yield return new WaitForSeconds(killTriggerDelay);
            kt.setKill(true);
            yield return new WaitForSeconds(triggerOnTime);
            gameObject.particleEmitter.emit = false;
            kt.setKill(false);
            yield return new WaitForSeconds(offTime);
        }
    }
}
