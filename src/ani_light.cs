using UnityEngine;
using System.Collections;

public class ani_light : Animation_Basic {
		GameObject player;
		playerMovement pm;
		GameObject audioHidden;
		soundEngine soundEngine;
		bool first = true;
	
	// Use this for initialization
	void Start () {
		// Finds the GameObject that has the playerMovement script attached to it
		audioHidden = GameObject.Find("Audio");
			soundEngine = audioHidden.GetComponent<soundEngine>();
			player = GameObject.Find("Player");
			pm = player.GetComponent<playerMovement>();
		initialize(10,10);
		
		animationSpeed = 0.06f;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,0.5f));
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.IsChildOf(player.transform)){			
			checkSprite();
		}
		else{
			// Resets so the first frame after reattaching plays no sound.
			first = true;
		}
	}
	
	override public IEnumerator run(float waitTime) {
        yield return new WaitForSeconds(waitTime);
	}
	
	
	public void checkSprite(){
		// CHECK FOR THE PLAYERS DIRECTION
		if (pm.lastDirection<0) {
			y = 6;
		}
		else if (pm.lastDirection>0) {
			y = 5;
		}	
		// Column 4 is lamp off, 5 lamp on, chosen by whether the Spotlight child is active.
		x=4;
		if(player.transform.FindChild("Spotlight").active){
			x++;
			if(!first && Input.GetKeyDown("z")){
				soundEngine.playLightsOn();
			}
		}
		// z after the first attached frame plays the sound once, whether the spotlight is on or off.
		else if(!first && Input.GetKeyDown("z")){
				soundEngine.playLightsOn();
			}
		first = false;
		draw(x,y);
	}
	
}
