/*
 * Draws the head in sprite row 0, facing by the player's last direction, and blinks while the
 * player has no sideways movement. checkSprite adds blinking, which is 0 or 1, to the column, so
 * each open and closed cell pair sits side by side. It also stores the direction in ld_value. Any
 * sideways movement stops all coroutines and resets blinking.
 */
using UnityEngine;
using System.Collections;

public class ani_head : Animation_Basic {
		GameObject player;
		playerMovement pm;
		int blinking = 0;
	public float blink_waitBefore;
	public float blink_between;
		
	float ld_value = 1;
	// Use this for initialization
	void Start () {
		// Finds the GameObject that has the playerMovement script attached to it
			player = GameObject.Find("Player");
			pm = player.GetComponent<playerMovement>();
		initialize(10,10);
		
		animationSpeed = 0.06f;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.1f,1f));
		canAnimate = true;
		y = 4;
		running = false;
		ld_value = -1f;
	}
	
	// Update is called once per frame
	void Update () {
		// The product is negative only when the direction's sign differs from the stored one.
		// Starting ld_value at -1 makes a positive direction redraw on the first frame.
		if(pm.lastDirection*ld_value < 0 ){
			checkSprite();
		}
		
		if (pm.moveVector.x==0){
			animate();
		} else if (running) {
			StopAllCoroutines();
			stop = true;
			running = false;
			blinking = 0;
			checkSprite();
		}
	}
	
	override public IEnumerator run(float waitTime) {
		stop = false;
		yield return new WaitForSeconds(blink_waitBefore);
		x = 0;
        while(!stop) {
			blinking = 1;
			checkSprite();
        	yield return new WaitForSeconds(blink_between);
			blinking = 0;
			checkSprite();
        	yield return new WaitForSeconds(blink_between);
			blinking = 1;
			checkSprite();
        	yield return new WaitForSeconds(blink_between);
			blinking = 0;
			checkSprite();
			if (stop) break;
        	yield return new WaitForSeconds(blink_waitBefore);
		}
		blinking=0;
		checkSprite();
		running = false;
		stop = false;
	}
	
	
	public void checkSprite(){
		// CHECK FOR THE PLAYERS DIRECTION
		if (pm.lastDirection<0) {
			draw(2+blinking,0);
		}
		else if (pm.lastDirection>=0) {
			draw(0+blinking,0);
		}
		ld_value = pm.lastDirection;
	}
	
}
