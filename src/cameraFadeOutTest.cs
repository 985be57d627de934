/*
 * FadeOut flashes the screen red by fading from a full red overlay over 0.5 seconds.
 */
using UnityEngine;


public class cameraFadeOutTest : MonoBehaviour {


	void Start () {
	 
	}

	public void FadeOut(){
		iTween.CameraFadeAdd();
		iTween.CameraFadeSwap(iTween.CameraTexture(Color.red));
		iTween.CameraFadeFrom(iTween.Hash("amount",1,"time",0.5f,"delay",0.0f,"easetype"
		                                  ,"linear"));
	}
}
