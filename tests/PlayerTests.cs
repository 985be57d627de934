/*
 * Play-mode scenarios drive one loaded level through the shared player object, stepping with Run
 * and holding named inputs, then check positions, part modes, sprite offsets, camera state and
 * audio. Most tests start with Level() and Run(31) so the player has landed and the opening fade
 * has finished before anything is asserted. Attach with a positive pair mounts a torso part (3
 * arms, 9 lights, 12 drill) and with a negative pair mounts legs (-3 jump, -6 wheels, -9 jetpack).
 * Offset reads a component's sprite offset, so frame changes show up as column and row numbers.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play {
	[Fact]
	public void HorizontalWalksAtMoveSpeedOnTheGroundAndTurnsTheSpotlight () {
		Level();
		// Dropping from y=3 shows the player settling at y=0.5 on the ground within 30 steps.
		player.transform.position = new Vector3(0, 3, 0);
		Run(30);
		Near(0.5f, player.transform.position.y);
		Assert.True(player.GetComponent<CharacterController>().isGrounded);
		Run(30, "Horizontal=1");
		// 30 steps right give x=3 and 15 steps left take it back to 1.5, so both directions move
		// 0.1 per step.
		Near(3, player.transform.position.x);
		Near(0.65f, player.transform.position.y);
		// The spotlight sits 2 units ahead of the facing side, so its local x flips sign when the
		// player turns.
		Assert.Equal(2, player.transform.Find("Spotlight").localPosition.x);
		Run(15, "Horizontal=-1");
		Near(1.5f, player.transform.position.x);
		Assert.Equal(-2, player.transform.Find("Spotlight").localPosition.x);
	}

	[Fact]
	public void PauseStopsAndResumesAndRestartReloadsTheLevel () {
		Level();
		// 31 settling steps come first so that the movement measured later starts from rest.
		Run(31);
		Run(1, "Pause");
		Run(15, "Horizontal=1");
		// While paused, held input must not move the player at all.
		Assert.Equal(0, player.transform.position.x);
		Run(1, "Pause");
		Run(15, "Horizontal=1");
		// After unpausing, the same 15 steps give the normal 1.5 units.
		Near(1.5f, player.transform.position.x);
		GameObject before = player;
		Run(1, "Restart");
		// Unity reports a destroyed object as false, which proves Restart replaced the player
		// instead of moving it back.
		Assert.False(before);
		Assert.Equal(0, player.transform.position.x);
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// Reads the colour of the full-screen fade overlay used by the respawn and camera tests.
	/// </summary>
	static Color Overlay () {
		return iTween.cameraFade.renderer.material.GetColor("_Color");
	}

	[Fact]
	public void EverySecondRespawnCostsALifeFadesRedAndTheLastReloads () {
		Level();
		Run(45);
		WalkTo(2);
		// Two respawns cost one life, taking the count from 3 to 2 and putting the player back at
		// (0, 0.5, 0).
		pm.Respawn();
		pm.Respawn();
		Assert.Equal(2, pm.lives);
		Assert.Equal(new Vector3(0, 0.5f, 0), player.transform.position);
		// The overlay snaps to opaque red on the life loss and is fully transparent 16 steps
		// later.
		Assert.Equal(new Color(1, 0, 0, 1), Overlay());
		Run(16);
		Assert.Equal(0, Overlay().a);
		pm.Respawn();
		pm.Respawn();
		Assert.Equal(1, pm.lives);
		GameObject before = player;
		// The sixth respawn uses up the last life, so one step later the player object is gone and
		// the reloaded level starts again with 3 lives.
		pm.Respawn();
		pm.Respawn();
		Run(1);
		Assert.False(before);
		Assert.Equal(3, pm.lives);
	}

	[Fact]
	public void PartsMergeSwitchAndComeOffWithMusicAndSounds () {
		Level();
		Run(31);
		musicScript music = Find<musicScript>("Music");
		AudioSource[] effects = Find<soundEffectsScript>("SoundEffects").soundEffects;
		CharacterController body = player.GetComponent<CharacterController>();
		// Arms double the controller height to 2, raise music track 3 to 0.5 and play sound effect
		// 0.
		Attach(3, 1);
		Transform arms = player.transform.Find("Torso");
		Assert.Equal(torso.Mode.Arms, arms.GetComponent<torso>().activeTorso);
		Assert.Equal(2, body.height);
		Assert.Equal(0.5f, music.tracks[3].volume);
		Assert.True(effects[0].isPlaying);
		Attach(9, 1);
		Assert.Equal(torso.Mode.Lights, player.transform.Find("Torso").GetComponent<torso>().activeTorso);
		// Mounting lights replaces the arms, which are unparented rather than kept on the player.
		Assert.Null(arms.parent);
		Assert.False(effects[1].isPlaying);
		Attach(-3, -1);
		Assert.Equal(legs.Mode.Jump, player.transform.Find("Legs").GetComponent<legs>().activeLegs);
		Assert.Equal(0.45f, music.tracks[2].volume);
		// Vertical up drops the torso, silencing track 3 and playing sound effect 1.
		Run(1, "Vertical=1");
		Assert.Null(player.transform.Find("Torso"));
		Assert.Equal(0, music.tracks[3].volume);
		Assert.True(effects[1].isPlaying);
		// The player walks away first so that dropping the legs happens clear of the torso left
		// lying at the old spot.
		WalkTo(-1);
		Run(1, "Vertical=-1");
		Assert.Null(player.transform.Find("Legs"));
		Assert.Equal(0, music.tracks[2].volume);
		Run(10);
		// Without parts the controller shrinks back to a height near 1 over the next 10 steps.
		Near(1, body.height);
	}

	[Fact]
	public void JumpLegsWheelsAndJetpack () {
		Level();
		Run(31);
		Attach(-3, -1);
		Run(1, "Jump");
		Run(5);
		// The jump is still rising 5 steps after the press, and a second press while airborne
		// keeps vertical speed below 10.
		Assert.True(pm.moveVector.y > 0);
		Run(1, "Jump");
		Assert.True(pm.moveVector.y < 10);
		Run(40);
		Assert.True(player.GetComponent<CharacterController>().isGrounded);

		Attach(-6, -1);
		Run(1, "Jump");
		// Jump toggles the wheels, doubling runSpeed from 3 to 6 and starting the smoke trail; 15
		// steps left then cover 3 units, 0.2 per step.
		Assert.Equal(6, pm.runSpeed);
		Assert.True(GameObject.Find("Smoke Trail").particleEmitter.emit);
		float x = player.transform.position.x;
		Run(15, "Horizontal=-1");
		Near(x - 3, player.transform.position.x);
		Run(1, "Jump");
		Assert.Equal(3, pm.runSpeed);
		Assert.False(GameObject.Find("Smoke Trail").particleEmitter.emit);

		Attach(-9, -1);
		float y = player.transform.position.y;
		// Holding Jump with the jetpack lifts the player more than a unit in 30 steps, while
		// walking drops to 1.5 and gravity is 20.
		Run(30, "Jump");
		Assert.True(player.transform.position.y > y + 1);
		Assert.Equal(1.5f, pm.runSpeed);
		Assert.Equal(20, pm.gravity);
	}

	[Fact]
	public void ArmsCarryLightsToggleAndTheDrillBreaksTheWall () {
		Level();
		Run(31);
		Attach(3, 1);
		WalkTo(5.5f);
		GameObject crate = GameObject.Find("Crate");
		// The pickup needs one extra step after the Torso press before the crate is parented.
		Run(1, "Torso");
		Run(1);
		Assert.Equal(player.transform, crate.transform.parent);
		Assert.False(crate.rigidbody.useGravity);
		Assert.False(crate.collider.enabled);
		// A carried crate loses gravity and collision and is held at (1, -1, 0) relative to the
		// player.
		Assert.Equal(new Vector3(1, -1, 0), crate.transform.localPosition);
		Run(1, "Torso");
		Run(1);
		Assert.Null(crate.transform.parent);
		Assert.True(crate.rigidbody.useGravity);

		Attach(9, 1);
		Transform spot = player.transform.Find("Spotlight");
		Run(1, "Torso");
		Assert.True(spot.gameObject.activeSelf);
		Run(1);
		// An empty step between the two presses lets the second Torso press toggle the spotlight
		// off again.
		Run(1, "Torso");
		Assert.False(spot.gameObject.activeSelf);

		Attach(12, 1);
		// The drill widens the controller radius to 1 and points forward at local x=1.
		Assert.Equal(1, player.GetComponent<CharacterController>().radius);
		Assert.Equal(new Vector3(1, 0, 0), player.transform.Find("Torso/Drill").localPosition);
		GameObject wall = GameObject.Find("Wall");
		Transform effects = wall.transform.Find("effects");
		WalkTo(14.2f);
		Run(1, "Torso");
		Assert.False(wall.activeSelf);
		// Breaking the wall detaches its effects child so the sound and particles keep running
		// while the wall itself is inactive.
		Assert.Null(effects.parent);
		Assert.True(effects.audio.isPlaying);
		Assert.True(effects.Find("particleEffect").particleEmitter.emit);
	}

	[Fact]
	public void TheSourceEnteringHidesThePropAndItComesBack () {
		Level();
		Run(1);
		GameObject wall = GameObject.Find("Wall");
		player.transform.position = new Vector3(15.5f, 0.5f, 0);
		// The player standing on the spot for 91 steps leaves the wall untouched; only the crate
		// placed there triggers it.
		Run(91);
		Assert.True(wall.renderer.enabled);
		GameObject.Find("Crate").transform.position = new Vector3(15.5f, 0.5f, 0);
		Run(1);
		Assert.False(wall.renderer.enabled);
		Assert.False(wall.collider.enabled);
		Assert.True(wall.transform.Find("effects").audio.isPlaying);
		ParticleEmitter particles = wall.transform.Find("effects/particleEffect").particleEmitter;
		Assert.True(particles.emit);
		// Particles stop after 16 steps but the wall stays hidden, and it returns about 92 steps
		// after the trigger.
		Run(16);
		Assert.False(particles.emit);
		Assert.False(wall.renderer.enabled);
		Run(76);
		Assert.True(wall.renderer.enabled);
		Assert.True(wall.collider.enabled);
	}

	[Fact]
	public void CamerasFollowCycleAndFadeIn () {
		Level();
		Transform view = GameObject.Find("Main Camera").transform;
		// A second camera rig is built with the follow and cycling components and five plain
		// cameras.
		GameObject old = new GameObject("Old Camera");
		old.AddComponent<cameraMovement>();
		Camera[] cams = new Camera[5];
		for (int i = 0; i < 5; i++) cams[i] = new GameObject("cam" + (i + 1)).AddComponent<Camera>();
		changeCameras cycle = old.AddComponent<changeCameras>();
		cycle.cam1 = cams[0];
		cycle.cam2 = cams[1];
		cycle.cam3 = cams[2];
		cycle.cam4 = cams[3];
		cycle.cam5 = cams[4];
		Run(1);
		// On the first step the overlay alpha is close to 1; after 40 steps it reaches 0.
		Assert.Equal(1, Overlay().a, 1);
		Assert.Equal(new Vector3(0, 1.5f, -3), view.position);
		Run(40);
		Assert.Equal(0, Overlay().a);
		WalkTo(4);
		Assert.Equal(player.transform.position.x, view.position.x);
		// The added camera holds the player position offset by (0, 0.4, -3).
		Assert.Equal(player.transform.position + new Vector3(0, 0.4f, -3), old.transform.position);
		player.transform.position = new Vector3(4, 6, 0);
		Run(1);
		// With the player raised to y=6, the main camera settles 1 unit below the player.
		Near(player.transform.position.y + 1 - 2, view.position.y);
		player.GetComponent<playerMovement>().Respawn();
		Assert.Equal(new Vector3(0, 1.5f, -3), view.position);
		for (int press = 1; press <= 5; press++) {
			Run(1, "v");
			Run(1);
			// After press n only cams[n % 5] is enabled, so the fifth press wraps back to the
			// first camera.
			for (int i = 0; i < 5; i++) Assert.Equal(i == press % 5, cams[i].enabled);
		}
	}

	[Fact]
	public void HeadCordsAndLegSpritesFollowFacingAndState () {
		Level();
		Component head = Find<ani_head>("PlayerPlane"), cords = Find<ani_chords>("Cords");
		Run(31);
		// The head frame moves from column 0.1 to 0.2 over 30 steps; facing left moves it to 0.3
		// and puts the cords on row 0.7007.
		Assert.Equal(new Vector2(0.1f, 1), Offset(head));
		Run(30);
		Assert.Equal(new Vector2(0.2f, 1), Offset(head));
		Assert.Equal(new Vector2(0.7f, 1), Offset(cords));
		Run(1, "Horizontal=-1");
		Assert.Equal(new Vector2(0.3f, 1), Offset(head));
		Assert.Equal(new Vector2(0.1f, 0.7007f), Offset(cords));
		Run(2, "Horizontal=-1");
		Assert.Equal(new Vector2(0.2f, 0.7007f), Offset(cords));

		Attach(-3, -1);
		Component jump = player.GetComponentInChildren<ani_jump>();
		Run(1, "Horizontal=1");
		// Walking with jump legs advances the column every two steps, and a jump jumps it forward
		// to 0.7.
		Assert.Equal(new Vector2(0.2f, 0.9003f), Offset(jump));
		Run(2, "Horizontal=1");
		Assert.Equal(new Vector2(0.3f, 0.9003f), Offset(jump));
		Run(1, "Horizontal=1 Jump".Split(' '));
		Run(2, "Horizontal=1");
		Assert.Equal(new Vector2(0.7f, 0.9003f), Offset(jump));

		Attach(-9, -1);
		Component jetpack = player.GetComponentInChildren<ani_jetpack>();
		// Jetpack legs idle on cell (0.4, 0.3); pressing Jump starts the inner flame and sets the
		// flame light to 1.5.
		Assert.Equal(new Vector2(0.4f, 0.3f), Offset(jetpack));
		Run(1, "Jump");
		Assert.True(GameObject.Find("flameIn").particleEmitter.emit);
		Assert.Equal(1.5f, GameObject.Find("flameLight").light.intensity);
		Run(1);
		Assert.False(GameObject.Find("smoke").particleEmitter.emit);
	}

	[Fact]
	public void TorsoSpritesShowCarryingTheLampAndTheDrillSpin () {
		Level();
		Run(31);
		Attach(3, 1);
		Component arms = player.GetComponentInChildren<ani_arms>();
		Assert.Equal(new Vector2(0.1f, 0.6f), Offset(arms));
		WalkTo(5.5f);
		Run(1, "Torso");
		Run(1);
		// Carrying the crate shifts the arms sprite to column 0.1997.
		Assert.Equal(new Vector2(0.1997f, 0.6f), Offset(arms));
		Run(1, "Torso");
		Attach(9, 1);
		Component lamp = player.GetComponentInChildren<ani_light>();
		Assert.Equal(new Vector2(0.5f, 0.5f), Offset(lamp));
		Run(1, "Torso");
		Run(1);
		Assert.Equal(new Vector2(0.6f, 0.5f), Offset(lamp));
		Attach(12, 1);
		Component body = player.GetComponentInChildren<ani_drill>(), bit = player.GetComponentInChildren<ani_drill_head>();
		Assert.Equal(new Vector2(0.1f, 0.5f), Offset(body));
		// Running the drill advances the bit through 0.299 to 0.4, and turning left moves the body
		// to row 0.4.
		Assert.Equal(new Vector2(0.1995f, 0.4995f), Offset(bit));
		Run(1, "Torso");
		Assert.Equal(new Vector2(0.299f, 0.499f), Offset(bit));
		Run(2);
		Assert.Equal(new Vector2(0.4f, 0.499f), Offset(bit));
		Run(1, "Horizontal=-1");
		Assert.Equal(new Vector2(0.2f, 0.4f), Offset(body));
	}

	[Fact]
	public void TestiBrowsesTheSheetAndTheHatTurns () {
		Level();
		GameObject sheet = new GameObject("Sheet");
		sheet.AddComponent<MeshRenderer>();
		Component testi = sheet.AddComponent<ani_testi>();
		GameObject hatPlane = new GameObject("Hat");
		hatPlane.AddComponent<MeshRenderer>();
		Component hat = hatPlane.AddComponent<ani_hat_1>();
		Run(1);
		// Ten presses of x step through a whole row of ten columns and wrap to the next row,
		// 0.9003; z sets the offset to (1, 1).
		Assert.Equal(new Vector2(0.1f, 1), Offset(testi));
		Assert.Equal(new Vector2(0.4f, 0.7007f), Offset(hat));
		for (int i = 0; i < 10; i++) {
			Run(1, "x");
			Run(1);
		}
		Assert.Equal(new Vector2(0.1f, 0.9003f), Offset(testi));
		Run(1, "z");
		Assert.Equal(new Vector2(1, 1), Offset(testi));
		Run(1, "Horizontal=-1");
		// The hat shows column 0.4 facing right and 0.6 facing left.
		Assert.Equal(new Vector2(0.6f, 0.7007f), Offset(hat));
		Run(1, "Horizontal=1");
		Assert.Equal(new Vector2(0.4f, 0.7007f), Offset(hat));
	}

	/// <summary>
	/// Builds a ten-slot track array with only the first four slots filled; track 0 starts at full
	/// volume and the rest silent.
	/// </summary>
	static AudioSource[] Layers (GameObject music) {
		AudioSource[] tracks = new AudioSource[10];
		for (int i = 0; i < 4; i++) {
			tracks[i] = music.AddComponent<AudioSource>();
			tracks[i].volume = i == 0 ? 1 : 0;
		}
		return tracks;
	}

	[Fact]
	public void OtherLevelsMusicFadesALayerInForItsPartAndMutes () {
		Level();
		GameObject music = GameObject.Find("Music");
		musicScript_02 second = music.AddComponent<musicScript_02>();
		second.tracks = Layers(music);
		musicScript_03 third = music.AddComponent<musicScript_03>();
		third.tracks = Layers(music);
		Run(31);
		// Track 3 of the third-level script is playing once the scene has settled.
		Assert.True(third.tracks[3].isPlaying);
		Attach(3, 1);
		// Mounting arms fades layer 2 in and layer 0 down while the second-level script's layer 1
		// stays silent; after 90 steps layer 0 has reached about 0.45.
		Assert.InRange(third.tracks[2].volume, 0.3f, 0.5f);
		Assert.InRange(third.tracks[0].volume, 0.6f, 0.9f);
		Assert.Equal(0, second.tracks[1].volume);
		Run(90);
		Near(0.45f, third.tracks[0].volume);
		Assert.InRange(third.tracks[2].volume, 0.6f, 0.8f);
		Attach(9, 1);
		Assert.InRange(second.tracks[1].volume, 0.1f, 0.2f);
		// Only the scripts whose mute flags are set mute their tracks, so the third-level tracks
		// keep playing.
		second.mute_music = true;
		Find<musicScript>("Music").mute_music = true;
		Run(1);
		Assert.All(second.tracks[..4], track => Assert.True(track.mute));
		Assert.True(Find<musicScript>("Music").tracks[0].mute);
		Assert.False(third.tracks[0].mute);
	}

	[Fact]
	public void WalkingJetAndWheelLoops () {
		Level();
		Run(31);
		AudioSource[] effects = Find<soundEffectsScript>("SoundEffects").soundEffects;
		Attach(-3, -1);
		Run(10, "Horizontal=1");
		// The walking loop plays while jump legs move and stops once the player has been still for
		// 40 steps.
		Assert.True(effects[3].isPlaying);
		Run(40);
		Assert.False(effects[3].isPlaying);
		Attach(-6, -1);
		Run(1, "Jump");
		Run(30);
		// Wheels raise the loop pitch to at least 1.5 after switching on and drop it to 0.9 or
		// below after switching off.
		Assert.True(effects[6].pitch >= 1.5f);
		Run(1, "Jump");
		Run(30);
		Assert.True(effects[6].pitch <= 0.9f);
		Attach(-9, -1);
		Run(1, "Jump");
		Assert.True(effects[6].isPlaying);
		Assert.Equal(0.3f, effects[6].volume);
		Run(10, "Jump");
		Run(1);
		Assert.Equal(1, effects[6].pitch);
		// After the jetpack is released the loop returns to pitch 1 and its playback position is
		// set to sample 200000.
		Assert.Equal(200000, effects[6].timeSamples);
	}

	[Fact]
	public void DrillAndLightSoundsAndMute () {
		Level();
		Run(31);
		soundEffectsScript sounds = Find<soundEffectsScript>("SoundEffects");
		AudioSource[] effects = sounds.soundEffects;
		Attach(12, 1);
		Run(1, "Torso");
		Assert.True(effects[4].isPlaying);
		Assert.Equal(0.8f, effects[4].volume);
		// The drill sound starts at volume 0.8 from sample 13000.
		Assert.Equal(13000, effects[4].timeSamples);
		Attach(9, 1);
		Run(1, "Torso");
		Run(1);
		Assert.False(effects[5].isPlaying);
		// The light toggle sound is idle after toggling and starts on z.
		Run(1, "z");
		Assert.True(effects[5].isPlaying);
		sounds.mute_sound = true;
		Run(1);
		// Setting mute_sound mutes all of the first seven effect sources on the next step.
		Assert.All(effects[..7], effect => Assert.True(effect.mute));
	}
}
