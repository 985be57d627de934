using UnityEngine;
using System.Collections;

public class ani_hat_1 : Animation_Basic {
		GameObject player;
		playerMovement pm;
		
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
		
		ld_value = 1f;
		draw(3,3);
	}
	
	// Update is called once per frame
	void Update () {
		// The product is negative only when the facing sign flipped since the last redraw, so the
		// frame is redrawn only on turns.
		if((pm.lastDirection*ld_value)<0 ){
			checkSprite();
		}
	}
	
	override public IEnumerator run(float waitTime) {
		yield return new WaitForSeconds(1);
	}
	
	
	public void checkSprite(){
		// CHECK FOR THE PLAYERS DIRECTION
		if (pm.lastDirection<0) {
			draw(5,3);
		}
		else if (pm.lastDirection>=0) {
			draw(3,3);
		}
		// Stores the facing used, for the flip test in Update.
		ld_value = pm.lastDirection;
	}
	
}
