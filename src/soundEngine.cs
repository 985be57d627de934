/*
 * Routes player body-part and movement events to two audio components found by name in Start: a
 * music component whose drum and humming layers open or close as legs and torso are attached or
 * removed, and a sound-effects component for one-shot and looping sounds. Start must run before
 * any other method, since each of them uses the references it fills. Walking, rolling and jet
 * loops are stopped by setting a flag on the effects component rather than by calling a method.
 */
using UnityEngine;

public class soundEngine : MonoBehaviour {
		private GameObject music;
		private GameObject soundEffects;

		private GameObject player;
		private playerMovement playerMove;

		private musicScript musicPlayer; 
		private soundEffectsScript soundPlayer;



		private bool legsPlaying;
		private bool torsoPlaying;

		void Start(){
			player = GameObject.FindGameObjectWithTag ("Player");		
			playerMove = player.GetComponent<playerMovement> ();

			music = GameObject.Find ("Music");
			musicPlayer = music.GetComponent<musicScript> ();

			soundEffects = GameObject.Find ("SoundEffects");
			soundPlayer = soundEffects.GetComponent<soundEffectsScript> ();

		}
 
		public void mergeLegsMusic(){
			
			// If there is no Legs child, no music changes. Otherwise the legs component's
			// activeLegs picks the drum layer: "Jump" opens the second drum track, and any other
			// value opens the first.
			Transform legsTransform = player.transform.FindChild ("Legs");
			if (legsTransform == null) { return;} 

			if (legsTransform.GetComponent<legs>().activeLegs.ToString() == "Jump") {
				musicPlayer.openDrum2 ();
			} else {
				musicPlayer.openDrum1 ();
			}

 
		}

		public void removeLegsMusic(){

			musicPlayer.closeDrums ();

		}

		public void mergeTorsoMusic(){
			// The humming layer opens only while a Torso child exists.
			if( player.transform.FindChild ("Torso") ) {
				musicPlayer.openHumming ();
			}

		}

		public void removeTorsoMusic(){
			
			musicPlayer.closeHumming ();
		}



		public void playWalking(){
			soundPlayer.playWalking ();
		}
		public void stopWalking(){
			soundPlayer.stop_running_loop = true;
		}

		public void playRolling(){
			soundPlayer.playRolling ();
		}
		public void stopRolling(){
			soundPlayer.stop_roll_loop = true;
		}

		public void playJet(){
			soundPlayer.playJet ();

		}
		public void stopJet(){
			soundPlayer.stop_jet_loop = true;
		}

		public void playDrill(){
			soundPlayer.playDrill ();
		}

		public void playSoundMergeLegs(){			
			soundPlayer.playAddPart ();
		}

		public void playSoundRemoveLegs(){			
			soundPlayer.playLoosePart ();
		}

		public void playSoundMergeTorso(){
			soundPlayer.playAddPart ();
		}

		public void playSoundRemoveTorso(){
			soundPlayer.playLoosePart ();
		}

		public void playLightsOn(){
			soundPlayer.playLightOn ();
		}

		public void playWheels2(){
			soundPlayer.playWheels2 ();
		}

		public void stopWheels2(){
			soundPlayer.stopWheels2 ();
		}
	
}
