/*
 * Runs only while this object is a child of the player. It enables the flame light, and pressing
 * Jump starts the jet sound, smoke and both flame emitters; releasing Jump stops them. Every frame
 * it draws a row 7 cell chosen from sideways movement. The smoke, flame and light objects are
 * looked up by name once in Start, so a missing one leaves a null field that fails when first
 * used.
 */
using UnityEngine;
using System.Collections;

public class ani_jetpack : Animation_Basic {
		GameObject player;
		playerMovement pm;
		GameObject smo;
		GameObject flameI;
		GameObject flameO;
		GameObject flameL;
		GameObject audioHidden;
		soundEngine soundEngine; 
	// Use this for initialization
	void Start () {
		// Finds the GameObject that has the playerMovement script attached to it
		audioHidden = GameObject.Find("Audio");
			soundEngine = audioHidden.GetComponent<soundEngine>();
			player = GameObject.Find("Player");
			pm = player.GetComponent<playerMovement>();
			smo = GameObject.Find("smoke");
			flameI = GameObject.Find("flameIn");
			flameO = GameObject.Find("flameOut");
			flameL = GameObject.Find("flameLight");
		initialize(10,10);
		
		animationSpeed = 0.06f;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.4f,0.3f));
		y = 4;
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.IsChildOf(player.transform)){		
			flameL.light.enabled = true;	
			if(Input.GetButtonDown("Jump")) {
					soundEngine.playJet();
					smo.particleEmitter.emit = true;
					flameI.particleEmitter.emit = true;
					flameO.particleEmitter.emit = true;
				// Intensity is 1.5 while Jump is held and returns to 1 on release.
				flameL.light.intensity = 1.5f;
			}
			else if(Input.GetButtonUp("Jump")){
					soundEngine.stopJet();
					smo.particleEmitter.emit = false;
					flameI.particleEmitter.emit = false;
					flameO.particleEmitter.emit = false;
				flameL.light.intensity = 1;
			}
			// Animation
			checkSprite();
		}
	}
	
	override public IEnumerator run(float waitTime) {
		yield	return new WaitForSeconds(waitTime);
	}
	
	
	public void checkSprite(){
		// CHECK FOR THE PLAYERS DIRECTION
		if (pm.moveVector.x==0) {
			draw(3,7);
		}
		else if (pm.moveVector.x<0) {
			draw(5,7);
		}
		else if (pm.moveVector.x>0) {
			draw(4,7);
		}	
	}
	
}
