/*
 * Stops and restarts a two-stage waterfall with a 2 s lag between stages. The ball waterfall and
 * its sparks switch at once, and a coroutine switches the pipe waterfall and sparks after
 * waitTime. Stopping does not turn off the lava splash; it lowers the emission to 10–20. Starting
 * turns the splash on and raises it to 50–75.
 */
using UnityEngine;
using System.Collections;

public class stopEmitTest : MonoBehaviour
{

    Transform parentTrans, ballTrans, pipeTrans;
    ParticleEmitter ball_waterfall, pipe_waterfall, ball_sparks, pipe_sparks, lava_splash;

    public GameObject lava_spl, wf1, wf2, sparks1, sparks2;

    float waitTime = 2;

    Transform parent2;

    // Use this for initialization
    void Start()
    {

        lava_splash= lava_spl.GetComponent<ParticleEmitter>();

        ball_waterfall = wf1.GetComponent<ParticleEmitter>();
        pipe_waterfall = wf2.GetComponent<ParticleEmitter>();

        ball_sparks = sparks1.GetComponent<ParticleEmitter>();
        pipe_sparks = sparks2.GetComponent<ParticleEmitter>();

    }

    public void stopWaterfall()
    {
        ball_waterfall.emit = false;
        ball_sparks.emit = false;
        // The coroutines are not cancelled. A stop at 0 s and a start at 1 s turn the pipe off at
        // 2 s and back on at 3 s.
        StartCoroutine(delayedStop());
    }
    public void startWaterfall()
    {
        ball_waterfall.emit = true;
        ball_sparks.emit = true;
        StartCoroutine(delayedStart());
    }

    public IEnumerator delayedStop()
    {
        
        yield return new WaitForSeconds(waitTime);
        pipe_waterfall.emit = false;
        pipe_sparks.emit = false;
        // Only the rate drops here, so the splash keeps emitting at 10–20.
        lava_splash.minEmission = 10;
        lava_splash.maxEmission = 20;

    }
    public IEnumerator delayedStart()
    {

        yield return new WaitForSeconds(waitTime);
        pipe_waterfall.emit = true;
        pipe_sparks.emit = true;
        // emit is set in case another script switched the splash off.
        lava_splash.emit = true;
        lava_splash.minEmission = 50;
        lava_splash.maxEmission = 75;

    }
}
