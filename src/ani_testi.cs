using UnityEngine;
using System.Collections;

public class ani_testi : Animation_Basic {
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
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.16667f,0.22222f));
		y = 0;
		x = 0;
		draw (x,y);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Key x steps one frame forward and z one back, wrapping to the next or previous row at
		// the 10-column edge, for browsing the sheet.
		if(Input.GetKeyDown("x")){
			x++;
			if(x>9){
				x = 0;
				y++;
			}
			draw(x,y);
			// Logs the frame so its coordinates can be copied into other parts.
			Debug.Log("x "+x+", y "+y);
		}
		if(Input.GetKeyDown("z")){
			x--;
			if(x<0){
				x = 9;
				y--;
			}
			draw(x,y);
			Debug.Log("x "+x+", y "+y);
		}
		
	}
	
	override public IEnumerator run(float waitTime) {
        yield return new WaitForSeconds(waitTime);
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
