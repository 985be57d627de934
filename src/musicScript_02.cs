/*
 * Adds music layers as the player gains parts. Each frame, a silent track whose part component is
 * found among the player's children gets a small starting volume and a fadeIn coroutine. That
 * nonzero start keeps the volume == 0 test from launching another fade on the next frame. The
 * drill part also fades track 0 down to 0.45. All four tracks must be assigned before Start runs.
 */
using UnityEngine;
using System.Collections;

public class musicScript_02 : MonoBehaviour {

	public AudioSource[] tracks = new AudioSource[10];
	public bool mute_music;
	GameObject player;
	playerMovement pm;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		pm = player.GetComponent<playerMovement>();
		tracks[0].Play();
		tracks[1].Play();
		tracks[2].Play();
		tracks[3].Play();
	}
	
	// Update is called once per frame
	void Update () {
		if(mute_music){
			foreach (AudioSource track in tracks){
				if(track ==null){
					break;
				}
				track.mute = true;
			}
		}
		if(tracks[1].volume == 0 && player.GetComponentInChildren<ani_light>() != null){
					tracks[1].volume = .05f;
					StartCoroutine(fadeIn(1,.7f));
		}
		if(tracks[2].volume == 0 && player.GetComponentInChildren<ani_drill>() != null){
					tracks[2].volume = .2f;
					StartCoroutine(fadeIn(2,1f));
					StartCoroutine(fadeOut(0,.45f));
		}
		if(tracks[3].volume == 0 && player.GetComponentInChildren<ani_jetpack>() != null){
					tracks[3].volume = .05f;
					StartCoroutine(fadeIn(3,.6f));
		}
	
	}
	
	public void openDrum1(){
		if(tracks[2].volume>0){
			tracks[2].volume = 0;
		}
		tracks[1].volume = 1f;
	}
	public void openDrum2(){
		if(tracks[1].volume>0){
			tracks[1].volume = 0;
		}
		tracks[2].volume = 1f;
	}
	public void closeDrums(){
		tracks[1].volume = 0;
		tracks[2].volume = 0;
	}
	public void openHumming(){
		tracks[3].volume = 1f;
	}
	public void closeHumming(){
		tracks[3].volume = 0;
	}
	
	public IEnumerator fadeIn(int tr, float vol){
		// Adds 0.05 every 0.5 s until volume reaches vol. Example: track 1 from 0.05 to 0.7 takes
		// about 13 steps, roughly 6.5 s.
		while(tracks[tr].volume<vol){
			tracks[tr].volume += 0.05f;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	/// <summary>
	/// Removes 0.05 every 0.2 s while volume is above vol.
	/// </summary>
	public IEnumerator fadeOut(int tr,float vol){		
		while(tracks[tr].volume>vol){
			tracks[tr].volume -= 0.05f;
			yield return new WaitForSeconds(0.2f);
		}
	}
}
