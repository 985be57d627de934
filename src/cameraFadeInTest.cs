/*
 * On start, adds iTween's camera fade overlay and fades in from full cover over 1.3 seconds.
 */
using UnityEngine;
 
 
public class cameraFadeInTest : MonoBehaviour {
 
 
	void Start () {
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(iTween.Hash("amount",1,"time",1.3f,"delay",0.0f,"easetype"
		                                  ,"linear"));
	}
}
