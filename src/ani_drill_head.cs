/*
 * Shows a drill-head sprite while this object is a child of the player. Pressing Torso plays a
 * short drilling animation. Update draws the idle cell for the facing only when no run is active,
 * so the run's frames are not overwritten. The run alternates two cells for up to five steps,
 * stopping early if the object leaves the player, then restores the idle cell.
 */
using UnityEngine;
using System.Collections;

public class ani_drill_head : Animation_Basic {
		GameObject player;
		playerMovement pm;
		GameObject audioHidden;
		soundEngine soundEngine;
	
	// Use this for initialization
	void Start () {
		// Finds the GameObject that has the playerMovement script attached to it
		audioHidden = GameObject.Find("Audio");
			soundEngine = audioHidden.GetComponent<soundEngine>();
			player = GameObject.Find("Player");
			pm = player.GetComponent<playerMovement>();
		initialize(10,10);
		
		animationSpeed = 0.06f;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.1995f,0.499f));
	
	scale_x = -0.1f;
	scale_y = -0.098f;
	renderer.material.SetTextureScale("_MainTex",new Vector2(-0.1f,-0.098f));
		
		y = 4;
		canAnimate = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.IsChildOf(player.transform)){			
			if(Input.GetButtonDown("Torso")){
				animate();
			}
			if(!running)
				checkSprite();
		}
	}
	
	override public IEnumerator run(float waitTime) {
		soundEngine.playDrill();
		for (int i=0; i<5; i++ ){
			if(!gameObject.transform.IsChildOf(player.transform)){
				break;
			}
			if (pm.lastDirection<0) {
				// i%2+2 alternates columns 2 and 3: row 6 for a negative direction, row 5 for a
				// positive one. A zero direction draws nothing that step.
				draw(i%2+2,6);
			}
			if (pm.lastDirection>0) {
				draw(i%2+2,5);
			}			
        	yield return new WaitForSeconds(waitTime);
		}
			checkSprite();
			running = false;
			stop = false;
	}
	
	
	public void checkSprite(){
		// CHECK FOR THE PLAYERS DIRECTION
		if (pm.lastDirection<0) {
			draw(0,6);
		}
		else if (pm.lastDirection>0) {
			draw(1,5);
		}	
	}
	
}
