/*
 * Animates legs while this object is a child of the player. Update sets stop when horizontal
 * movement is zero and moveVector.y is -1; otherwise it calls animate if no run is active.
 * Detaching also sets stop. The run redraws each waitTime from moveVector: y of -1 steps a walk
 * cycle with the walking sound, and any other y shows a fixed cell.
 */
using UnityEngine;
using System.Collections;

public class ani_jump : Animation_Basic {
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
		canAnimate = true;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,1.001f));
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
		}
	}
	
	override public IEnumerator run(float waitTime) {
		stop = false;
		x = 1;
		while(true){
			if(pm.moveVector.y==-1){
				
				if (pm.lastDirection<0) {
					y=2;
				}
				else if (pm.lastDirection>0) {
					y=1;
				}
				soundEngine.playWalking();
	        	draw(x,y);
				x++;
				// x counts 1, 2, 3, 4 and then wraps to 0, a five-cell cycle that begins at column
				// 1.
				if (x>=5) {
					x=0;
				}
			}
			if(pm.moveVector.y!=-1){
				soundEngine.stopWalking();
				if (pm.lastDirection>0) {
					draw(6,1);
				}else {
					draw(6,2);
				}
			}
			
			// A y below -1 also passes the != -1 check above, so in that step column 6 is drawn
			// and then replaced by column 7.
			if(pm.moveVector.y<-1){
				if (pm.lastDirection>0) {
					draw(7,1);
				}else {
					draw(7,2);
				}
			}
        	yield return new WaitForSeconds(waitTime);
			if (stop) break;
		}
		draw(4,0);
		soundEngine.stopWalking();
		running = false;
		stop = false;
	}
		
	public void checkDirection(float lastDirection){
		if (lastDirection<0) {
			y=5;
		}
		else if (lastDirection>0) {
			y=2;
		}
		draw(x,y);
	}
	
}
