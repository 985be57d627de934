using UnityEngine;
using System.Collections;

public class Test_Animation : Animation_Basic {


	
	// Use this for initialization
	void Start () {
		// Uses an 8 by 8 sheet at 0.1 seconds per frame; checkStopNow(7,7) draws the last cell
		// when stopped at once.
		animationSpeed = 0.1f;
		initialize(8,8);
	}
	
	// Update is called once per frame
	void Update () {
		animate();
		checkStopNow(7,7);
	}

	//overwrite the run to test the stop function of checkStopNow
	public override IEnumerator run(float waitTime) {
		// Loops row 5 until stop is set, then plays row 7 frames 0 to 3 once before clearing
		// running and stop.
		y = 5;

		while ( !stop ) {
			x++;
			if ( x == frames_x ) {
				x = 0;
			}
			draw(x, y);
			yield return new WaitForSeconds(waitTime);
		}
		draw(0, 7);
		yield return new WaitForSeconds(waitTime);
		draw(1, 7);
		yield return new WaitForSeconds(waitTime);
		draw(2, 7);
		yield return new WaitForSeconds(waitTime);
		draw(3, 7);
		yield return new WaitForSeconds(waitTime);

		running = false;
		stop = false;
	}
}
