/*
 * Holds up to ten music layers, starts the first four playing, and mixes them only by volume. Each
 * drum method silences the other drum track before raising its own; track 3 carries the humming.
 * While mute_music is set, Update mutes tracks up to the first empty slot.
 */
using UnityEngine;

public class musicScript : MonoBehaviour {

	public AudioSource[] tracks = new AudioSource[10];
	public bool mute_music;
	
	// Use this for initialization
	void Start () {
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
	}
	
	public void openDrum1(){
		if(tracks[2].volume>0){
			tracks[2].volume = 0;
		}
		tracks[1].volume = .45f;
	}
	public void openDrum2(){
		if(tracks[1].volume>0){
			tracks[1].volume = 0;
		}
		tracks[2].volume = .45f;
	}
	public void closeDrums(){
		tracks[1].volume = 0;
		tracks[2].volume = 0;
	}
	public void openHumming(){
		tracks[3].volume = .5f;
	}
	public void closeHumming(){
		tracks[3].volume = 0;
	}
}
