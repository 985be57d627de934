/*
 * Same layering scheme, keyed to the jump, arms and wheels parts. Update checks the player's
 * children every frame. A track still at volume 0 whose part is present gets a small nonzero
 * volume, which blocks repeat triggers, and then fades up. The arms part also lowers track 0.
 * While mute_music is set, tracks are muted up to the first empty slot.
 */
using UnityEngine;
using System.Collections;

public class musicScript_03 : MonoBehaviour {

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
		if(tracks[1].volume == 0 && player.GetComponentInChildren<ani_jump>() != null){
					tracks[1].volume = .05f;
					StartCoroutine(fadeIn(1,.7f));
		}
		// Example: track 2 starts at 0.2 and needs 16 steps of 0.05, about 8 s, to reach 1.
		// Meanwhile fadeOut lowers track 0 by 0.05 every 0.2 s until it is at or below 0.45.
		if(tracks[2].volume == 0 && player.GetComponentInChildren<ani_arms>() != null){
					tracks[2].volume = .2f;
					StartCoroutine(fadeIn(2,1f));
					StartCoroutine(fadeOut(0,.45f));
		}
		if(tracks[3].volume == 0 && player.GetComponentInChildren<ani_wheels>() != null){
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
	
	/// <summary>
	/// Raises the volume by a fixed 0.05 every 0.5 s until it reaches the target.
	/// </summary>
	public IEnumerator fadeIn(int tr, float vol){
		while(tracks[tr].volume<vol){
			tracks[tr].volume += 0.05f;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	public IEnumerator fadeOut(int tr,float vol){		
		while(tracks[tr].volume>vol){
			tracks[tr].volume -= 0.05f;
			yield return new WaitForSeconds(0.2f);
		}
	}
}
