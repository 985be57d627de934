using UnityEngine;
using System.Collections;

public class Animation_Basic : MonoBehaviour {

	//basic variables
	protected int frames_x = 6;
	protected int frames_y = 9;
	protected Vector2[,] frames;
	protected Vector2 startFrame = new Vector2(0.0f, 0.0f);
	protected float scale_x = (-1.0f) / 6;
	protected float scale_y = (-1.0f) / 9;
	protected int first_x;
	protected int first_y;
	protected Vector2 frame;
	
	//variables for animation
	public int x;
	public int y;
	protected float animationSpeed = 0.5f;
	public bool running;
	public bool stop = false;
	public bool canAnimate = false;

	public bool stopNow = false;

	public Texture texture;
     
	// Use this for initialization
	protected void initialize (int fx, int fy) {
		frames_x = fx;
		frames_y = fy;
		frames = new Vector2[frames_x, frames_y];
		scale_x = (-1.0f) / frames_x;
		scale_y = (-1.0f) / frames_y;
		fillFrameTable ();
	}
		
	/*################################################################################################
	 * fills the table with x/y texture coordinates in the image
	 * on which field is which frame (Row X and column Y in a matrix)
	 * 
	 * change this array if your sheet isn't a matrix or has irregular spaces
	 * between the frames, change every art you need
	 ##################################################################################################*/
	protected void fillFrameTable () {
		for ( int i = 0 ; i < frames_x ; i++ ) {
			for ( int j = 0 ; j < frames_y ; j++) {
				frames[i,j] = new Vector2((i + 1) * Mathf.Abs(scale_x), 1-(j * Mathf.Abs(scale_y)));
			}

			frames[4,0] = new Vector2(0.5f, 1.001f);

			frames[0,1] = new Vector2(0.1f, 0.9003f);
			frames[1,1] = new Vector2(0.2f, 0.9003f);
			frames[2,1] = new Vector2(0.3f, 0.9003f);
			frames[3,1] = new Vector2(0.401f, 0.9003f);
			frames[4,1] = new Vector2(0.5f, 0.9003f);
			frames[5,1] = new Vector2(0.6f, 0.9003f);
			frames[6,1] = new Vector2(0.7f, 0.9003f);

			frames[0,2] = new Vector2(0.1f, 0.8003f);
			frames[1,2] = new Vector2(0.2f, 0.8003f);
			frames[2,2] = new Vector2(0.3f, 0.8003f);
			
			frames[0,3] = new Vector2(0.1f, 0.7007f);
			frames[1,3] = new Vector2(0.2f, 0.7007f);
			frames[2,3] = new Vector2(0.3f, 0.7007f);
			frames[3,3] = new Vector2(0.4f, 0.7007f);
			frames[4,3] = new Vector2(0.5f, 0.7007f);
			frames[5,3] = new Vector2(0.6f, 0.7007f);
			frames[6,3] = new Vector2(0.7f, 0.7007f);
			
			frames[1,4] = new Vector2(0.1997f, 0.6f);
			frames[2,4] = new Vector2(0.2997f, 0.6f);

			frames[1,5] = new Vector2(0.1995f, 0.4995f);
			frames[2,5] = new Vector2(0.299f, 0.499f);
			frames[3,5] = new Vector2(0.4f, 0.499f);

			frames[0,6] = new Vector2(0.1f, 0.3995f);
			frames[3,6] = new Vector2(0.401f, 0.401f);
			frames[4,6] = new Vector2(0.501f, 0.4f);
		}
	}

	//test animation
	public virtual void animate() {
		if (!(canAnimate && (!running))) {
			return;
		}

		running = true;
		StartCoroutine(run(animationSpeed));
	}
	
	//run the animation
	public virtual IEnumerator run(float waitTime) {
		x = 0;
		y = 0;

		while(true) {
			if ( x >= frames_x ) {
				y++;
				x = 0;
			}
			if ( y >= frames_y ) {
				x = 0;
				y = 0;
			}
			
			draw(x, y);
			yield return new WaitForSeconds(waitTime);
			
			if ( stop ) {
				break;
			}
			x++;
		}

		running = false;
		stop = false;
	}
	
	//check for stopNow and stop the render immediately
	protected void checkStopNow() {
		if (stopNow) {
			StopAllCoroutines();
			reset();
			stopNow = false;
		}
	}

	//draw the animation on the right position
	protected void draw(int x, int y) {
			renderer.material.SetTextureOffset("_MainTex", frames[x,y]);
	}

	//check for stopNow and stop the render immediately and render the last Frame
	protected void checkStopNow(int last_x, int last_y) {
		if (stopNow) {
			checkStopNow();
			if ( last_x >= 0 && last_x < frames_x && last_y >= 0 && last_y < frames_y ) {
				draw(last_x, last_y);
			}
		}
	}
	
	//reset it
	protected void reset() {	
		stop = false;
		running = false;	
	}
}
