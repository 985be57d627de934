/*
 * Plays sound effects from fixed slots in soundEffects, some as one-shots and some through
 * coroutines. The walking and jet loops are each guarded by a playing flag, so repeated calls
 * while a loop runs start nothing new. Each loop runs until its public stop flag is set, then
 * clears both flags. Wheel pitch and volume ramp up or down depending on whether
 * playerMove.runSpeed is exactly 6. Slot 6 is shared by jump-down, wheels and the jet, and slot 5
 * by jump-up and light-on.
 */
using UnityEngine;
using System.Collections;

public class soundEffectsScript : MonoBehaviour {

	public AudioSource[] soundEffects = new AudioSource[10];
	bool palying_walk_loop;
	public bool stop_running_loop;
	bool palying_roll_loop;
	public bool stop_roll_loop;
	bool palying_jet_loop;
	public bool stop_jet_loop;
	public bool testStart;
	public bool testSpeed;
	public bool mute_sound;
	public playerMovement playerMove;
	public GameObject player;
	
	bool wheelsSpeed;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		playerMove = player.GetComponent<playerMovement>();
	}
	
	// Update is called once per frame
	void Update () {
		if(mute_sound){
			foreach (AudioSource sound in soundEffects){
				if(sound ==null){
					break;
				}
				sound.mute = true;
			}
		}
		if(testStart){
			playRolling();
		}
	}
	
	public void playAddPart() {
		
		soundEffects[0].Play();
	}
	
	public void playLoosePart() {
		soundEffects[1].Play();
	}
	
	public void playWalking() {
		if(!palying_walk_loop) {
			palying_walk_loop = true;
			StartCoroutine(walking_loop());
		}
	}	
	
	public void playRolling() {
		if(!palying_roll_loop) {
			palying_roll_loop = true;
			StartCoroutine(roll_loop());
		}
	}	
	
	public void playAJumpUp() {
		
		soundEffects[5].Play();
	}
	
	public void playAJumpDown() {
		
		soundEffects[6].Play();
	}
	
	public void playJet() {
		if(!palying_jet_loop) {
			palying_jet_loop = true;
			StartCoroutine(jet_loop());
		}
	}	
	public void playLightOn() {
		soundEffects[5].Play();
	}
	
	public void playDrill() {
		soundEffects[4].volume = .8f;
		// The drill clip starts 13000 samples in rather than at its beginning.
		soundEffects[4].timeSamples = 13000;
		soundEffects[4].Play();
	}
	
	public void playWheels2() {
		soundEffects[6].Play();
		// Only a runSpeed of exactly 6 ramps up; any other value ramps down. Each ramp exits as
		// soon as the speed crosses that boundary.
		if(playerMove.runSpeed == 6){
			StartCoroutine(fadeWheelsUp());
		} else {
			StartCoroutine(fadeWheelsDown());
		}
	}
	
	IEnumerator fadeWheelsUp(){
		// Each 0.03 s step adds 0.04 pitch and 0.004 volume until pitch reaches 1.5 or the speed
		// leaves 6.
		while(soundEffects[6].pitch < 1.5f && playerMove.runSpeed == 6) {
			soundEffects[6].volume += .004f;
			soundEffects[6].pitch += .04f;
            yield return new WaitForSeconds(0.03f);
		}
	}
	
	IEnumerator fadeWheelsDown(){
		// Each 0.03 s step removes 0.04 pitch and 0.004 volume until pitch is 0.9 or less or the
		// speed is 6 again.
		while(soundEffects[6].pitch > .9f && playerMove.runSpeed != 6) {
			soundEffects[6].volume -= .004f;
			soundEffects[6].pitch -= .04f;
            yield return new WaitForSeconds(0.03f);
		}
	}
	
	public void stopWheels2() {
		soundEffects[6].Stop();
	}
	
	
	IEnumerator walking_loop() {
		stop_running_loop = false;
		// The int overload picks 0 to 8 as the starting second. Each later step adds 1 to 7 and
		// wraps at 10, so the playhead hops between whole seconds 0 to 9 every 0.11 to 0.12 s.
		// Example: t=8, plus 5 is 13, so t becomes 3.
		int t = Random.Range(0,9);
		soundEffects[3].time = t;
		soundEffects[3].Play();
		yield return new WaitForSeconds(Random.Range(.11f,.12f));
		while(!stop_running_loop) {
			t += Random.Range(1,8);
			t %= 10;
			soundEffects[3].time = t;
        	yield return new WaitForSeconds(Random.Range(.11f,.12f));
		}
		// The flag clears before the 0.8 s wait, so a walking call in that window starts a new
		// loop, and the clip is not stopped.
		palying_walk_loop = false;
		stop_running_loop = false;
        yield return new WaitForSeconds(.8f);
			if(!palying_walk_loop)
				soundEffects[3].Stop();
	}
	
	
	IEnumerator roll_loop() {
        yield return new WaitForSeconds(.05f);
	}
	
	IEnumerator jet_loop() {
		float vol = .3f;
		soundEffects[6].volume = vol;
		stop_jet_loop = false;
	
		soundEffects[6].Play();
		while(!stop_jet_loop) {
			// Pitch drifts by a random step within plus or minus 0.01 every 0.02 s, and the drift
			// accumulates until the loop ends.
			soundEffects[6].pitch += Random.Range(-.01f,.01f);
			
			// Once past sample 80000, the playhead jumps back to 10000, keeping playback inside
			// that span while the jet is held.
			if(soundEffects[6].timeSamples>80000){
				soundEffects[6].timeSamples = 10000;
			}
        	yield return new WaitForSeconds(.02f);
		}
		// On stop, the playhead jumps to sample 200000 instead of calling Stop. Pitch and volume
		// are then reset for the next start.
		soundEffects[6].timeSamples = 200000;
		palying_jet_loop = false;
		stop_jet_loop = false;
			soundEffects[6].pitch = 1;
			
			soundEffects[6].volume = vol;
	}
}
