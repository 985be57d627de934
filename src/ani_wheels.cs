/*
 * Animates wheels while this object is a child of the player and drives the smoke trail and wheel
 * sound. Update sets stop when horizontal movement is zero and moveVector.y is -1; otherwise it
 * calls animate if no run is active. Detaching sets stop, turns the smoke off and stops the wheel
 * sound. canAnimate is set true every frame regardless.
 */
using UnityEngine;
using System.Collections;

public class ani_wheels : Animation_Basic {
		GameObject player;
		playerMovement pm;
		GameObject audioHidden;
		soundEngine soundEngine;
		ParticleEmitter smokeTrail;
	
	// Use this for initialization
	void Start () {
		// Finds the GameObject that has the playerMovement script attached to it
		audioHidden = GameObject.Find("Audio");
			soundEngine = audioHidden.GetComponent<soundEngine>();
			player = GameObject.Find("Player");
			pm = player.GetComponent<playerMovement>();
		smokeTrail = gameObject.transform.GetComponentInChildren<ParticleEmitter>();
		initialize(10,10);
		
		animationSpeed = 0.06f;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.1f,0.3f));
		y = 4;
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.IsChildOf(player.transform)){
			if(pm.moveVector.x==0){
				if(pm.moveVector.y==-1){
					stop = true;
				} else if (!running){
				animate();
				}
			}else if (!running){
				animate();
			}
		}
		else {
				
			stop = true;
			smokeTrail.emit = false;
			soundEngine.stopWheels2();
		}
		canAnimate = true;
	}
	
	override public IEnumerator run(float waitTime) {
		soundEngine.playWheels2();
		stop = false;
		x = 0;
		while(!stop){
			
			// Smoke emits only while runSpeed is above 3.
			if(pm.runSpeed>3){
				smokeTrail.emit = true;
			} else {
				smokeTrail.emit = false;
			}
			
			if(pm.runSpeed>3){
				smokeTrail.emit = true;
			}

			// A negative direction cycles columns 0 and 1 in row 8. A positive direction cycles
			// columns 1 and 2 in row 7, because x resets to 1 outside that range. Example: x=3
			// facing positive resets to 1, draws (1,7), then (2,7).
			if (pm.lastDirection<0) {
				if(x > 1) {
					x = 0;
				}
				draw(x,8);
				x++;
			}
			else if (pm.lastDirection>0) {
				if(x<1 || x>2) {
					x = 1;
				}
				draw(x,7);
				x++;
			}
        	yield return new WaitForSeconds(waitTime);
		}
		// After stop, the rest cell (0,7) is drawn and one more wait passes before running is
		// cleared.
		x=0;
		draw(0,7);
        	yield return new WaitForSeconds(waitTime);
		soundEngine.playWheels2();
		running = false;
		stop = false;
	}
	
	
	public void checkSprite(){
		// CHECK FOR THE PLAYERS DIRECTION
		if (pm.lastDirection<0) {
			draw(1,6);
		}
		else if (pm.lastDirection>0) {
			draw(0,5);
		}	
	}
}
