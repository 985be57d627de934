/*
 * After an initial wait, bobs this object up to 1.5 units above its start height in an endless
 * ping-pong tween, and plays its audio from the tween's oncomplete callback while it is below
 * in_between.
 */
using UnityEngine;
using System.Collections;

public class moveCylinder : MonoBehaviour {

    private float height;
    public float delay_time;
    public float wait;

    public float timeToLoop = 0.25f;
    public float in_between = 4;

	// Use this for initialization
	void Start () {
        // The target height is fixed once in Start from the starting y.
        height = gameObject.transform.position.y + 1.5f;
        StartCoroutine(WaitForSecond(wait));
        
	}

    IEnumerator WaitForSecond(float seconds) {

        yield return new WaitForSeconds(seconds);

        iTween.MoveTo(gameObject, iTween.Hash("y", height, "time", timeToLoop, "delay", delay_time, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.pingPong, "oncomplete", "testiFunktio"));
    }

    public void testiFunktio() {
        if (transform.position.y < in_between) {
            audio.Play();
        }
    }
}
