using UnityEngine;
using System.Collections;

public class ani_drill : Animation_Basic {
		GameObject player;
		playerMovement pm;
	
	// Use this for initialization
	void Start () {
		// Finds the GameObject that has the playerMovement script attached to it
			player = GameObject.Find("Player");
			pm = player.GetComponent<playerMovement>();
		initialize(10,10);
		
		animationSpeed = 0.06f;
	renderer.material.SetTextureOffset("_MainTex",new Vector2(0.1f,0.5f));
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
	
	
	/// <summary>
	/// Left uses frame (1,6) and right (0,5); a zero direction leaves the last frame drawn.
	/// </summary>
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
