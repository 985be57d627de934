using UnityEngine;
using System.Collections;

public class ani_arms : Animation_Basic {
		GameObject player;
		playerMovement pm;
	
	// Use this for initialization
	void Start () {
		// Finds the GameObject that has the playerMovement script attached to it
			player = GameObject.Find("Player");
			pm = player.GetComponent<playerMovement>();
		// Sets up a 10 by 10 sprite sheet; the frame row and column are then picked with x and y.
		initialize(10,10);
		
		animationSpeed = 0.06f;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.1f,0.6f));
	renderer.material.SetTextureScale("_MainTex",new Vector2(-0.0995f,-0.1f));
	
	scale_x = -0.1f;
	scale_y = -0.0995f;
		y = 4;
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.IsChildOf(player.transform)){			
			checkSprite();
		}
	}
	
	override public IEnumerator run(float waitTime) {
        yield return new WaitForSeconds(waitTime);
	}
	
	
	public void checkSprite(){
		// CHECK FOR THE PLAYERS DIRECTION
		if (pm.lastDirection<0) {
			// Facing left uses column 2 and facing right column 0; a zero direction keeps the last
			// column.
			x = 2;
		}
		else if (pm.lastDirection>0) {
			x = 0;
		}	
			// CHECK IF THE PLAYER IS CARRING SOMETHING
		if(player.transform.GetComponentInChildren<pickable>() != null)
			x++;
			
		// Holding a pickable child adds one, so columns 1 and 3 are the carrying frames.
		draw(x,y);
	}
	
}
