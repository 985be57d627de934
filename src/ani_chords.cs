/*
 * Drives a looping three-frame sprite from the player's movement state. Each frame, Update either
 * sets stop or calls the base animate while no run is active. The run coroutine keeps drawing
 * until it sees stop after a wait. It then draws a rest cell and clears running and stop.
 */
using UnityEngine;
using System.Collections;

public class ani_chords : Animation_Basic {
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
		
		animationSpeed = 0.05f;
		canAnimate = true;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,1.001f));
		y=3;
		x=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!pm.legsToRemove){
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
		x = 0;
		while(true){
        	draw(x,y);
			x++;
			// x steps 0, 1, 2 and then wraps back to 0, so only three cells of row y are used.
			if (x>=3) {
				x=0;
			} 
        	yield return new WaitForSeconds(waitTime);
			if (stop) break;
		}
		draw(6,0);
		running = false;
		stop = false;
	}
		
	/// <summary>
	/// Only the sign matters: negative picks row 5 and positive picks row 2. Zero leaves y
	/// unchanged but still redraws.
	/// </summary>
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
