/*
 * Builds hazards, trigger boxes and props beside the level-1 player and checks how the game's
 * components react as the player walks in and out. The constructor runs after Play's, so each test
 * starts from a reset host, loads level 1 and sets the player at x 20. Pieces come from
 * Scenes.Make and get trigger boxes through Zone. Tests drive them with Run, which steps frames
 * with input held, and WalkTo, which walks until the player passes an x or is put back. They then
 * read emitters, sounds, lives, parents and active states.
 */
using UnityEngine;
using Xunit;

/// <summary>Hazards and props as a level holds them, beside the level's player, who starts at x = 20.</summary>
public class LevelTests : Play {
	/// <summary>
	/// Most zones are placed from x 22.5 onward, so starting at x 20 lets a test reach them one by
	/// one by walking right.
	/// </summary>
	public LevelTests () {
		Level();
		player.transform.position = new Vector3(20, 0.5f, 0);
	}

	/// <summary>
	/// Position is set again after Scenes.Make so the zone sits at world x, 0.5 even when it is
	/// given a parent.
	/// </summary>
	static GameObject Zone (string name, float x, GameObject parent = null) {
		GameObject zone = Scenes.Make(name, x, 0.5f, parent == null ? null : parent.transform);
		zone.transform.position = new Vector3(x, 0.5f, 0);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		return zone;
	}

	/// <summary>
	/// The emitter object sits at 0, 0, under parent when one is given; tests only set or read its
	/// emit flag and emission range.
	/// </summary>
	static ParticleEmitter Emitter (string name, GameObject parent = null) {
		return Scenes.Make(name, 0, 0, parent == null ? null : parent.transform).AddComponent<ParticleEmitter>();
	}

	[Fact]
	public void FlamesArmTheKillZoneWhichRespawnsOnEntryAndWhenArmedInside () {
		// The flame emitter starts off, so the emit check after two frames shows the timer
		// switching it on.
		GameObject flame = Scenes.Make("Flame", 22.5f, 0.5f);
		flame.AddComponent<ParticleEmitter>().emit = false;
		flame.AddComponent<AudioSource>();
		flameTimer timer = flame.AddComponent<flameTimer>();
		timer.time_on = 2;
		timer.time_off = 1;
		// On for 2 s, off for 1 s, and the kill zone arms 0.5 s after the flame lights, at the
		// 1/30 s frame step.
		timer.killTriggerDelay = 0.5f;
		killTrigger zone = Zone("Kill Zone", 22.5f, flame).AddComponent<killTrigger>();
		Run(2);
		Assert.True(flame.particleEmitter.emit);
		Assert.True(flame.audio.isPlaying);
		Assert.False(zone.kill);
		// Seventeen frames in all, about 0.57 s, passes the 0.5 s delay, so the zone now kills.
		Run(15);
		Assert.True(zone.kill);
		// Walking into the armed zone costs a life, leaving 2, and puts the player back behind x
		// 20.5.
		WalkTo(21.6f);
		Assert.Equal(2, pm.lives);
		Assert.True(player.transform.position.x < 20.5f);
		// More than 2 s have now passed, beyond the on-time, so flame and zone are off and walking
		// in only marks the player inside, with no death.
		Run(30);
		Assert.False(flame.particleEmitter.emit);
		Assert.False(zone.kill);
		WalkTo(21.6f);
		Assert.True(zone.inside);
		Assert.Equal(2, pm.lives);
		// Within the 1 s off-time plus the 0.5 s delay the zone re-arms and kills the player
		// already standing in it, leaving one life and the zone empty after the respawn.
		Run(45);
		Assert.Equal(1, pm.lives);
		Assert.False(zone.inside);
	}

	[Fact]
	public void GroupCyclesItsEmittersAndSounds () {
		GameObject group = Scenes.Make("Group", 30, 0.5f);
		ParticleEmitter[] jets = { Emitter("Jet 1", group), Emitter("Jet 2", group) };
		AudioSource hiss = group.AddComponent<AudioSource>();
		groupTimer timer = group.AddComponent<groupTimer>();
		timer.time_on = 1;
		timer.time_off = 1;
		timer.killTriggerDelay = 0.5f;
		killTrigger zone = Zone("Kill Zone", 30, group).AddComponent<killTrigger>();
		// Both phases last 1 s with a 0.5 s delay: frame 1 is on but not armed, frame 17 (about
		// 0.57 s) is armed, frame 47 (about 1.57 s) is off, and frame 63 (2.1 s) is on again.
		Run(1);
		Assert.True(jets[0].emit && jets[1].emit && hiss.isPlaying);
		Assert.False(zone.kill);
		Run(16);
		Assert.True(zone.kill);
		Run(30);
		Assert.False(jets[0].emit || jets[1].emit);
		Assert.False(zone.kill);
		Run(16);
		Assert.True(jets[0].emit);
	}

	[Fact]
	public void TheCrusherFlattensThePlanesSlidesThemAndRestores () {
		// The planes are pressed to y 0.01 and slide 4 units along x, with time 1.
		flatKiller crusher = Zone("Crusher", 22.5f).AddComponent<flatKiller>();
		crusher.pl = player;
		crusher.y_value = 0.01f;
		crusher.distance = 4;
		crusher.time = 1;
		Transform head = player.transform.Find("PlayerPlane");
		WalkTo(21.6f);
		// Four frames after entry the PlayerPlane child is detached and flattened, the player's
		// sound plays and the Glow light is off.
		Run(4);
		Assert.Null(head.parent);
		Assert.Equal(0.01f, head.position.y);
		Assert.True(player.audio.isPlaying);
		Assert.False(player.transform.Find("Glow").light.enabled);
		// Left then right input for 10 frames each must not change where the detached plane ends:
		// 32 frames later it sits 4 units past x 21.6.
		Run(10, "Horizontal=-1");
		Run(10, "Horizontal=1");
		Run(12);
		Near(21.6f + 4, head.position.x);
		// The planes are still detached 93 frames after entry and back on the player by frame 96,
		// with zero local offset, Glow on and one life gone.
		Run(57);
		Assert.Null(head.parent);
		Run(3);
		Assert.Equal(player.transform, head.parent);
		Assert.Equal(Vector3.zero, head.localPosition);
		Assert.Equal(2, pm.lives);
		Assert.True(player.transform.Find("Glow").light.enabled);
	}

	[Fact]
	public void TheFloatKillerScattersThePlanesAndRestoresThem () {
		floatKiller killer = Zone("Float", 22.5f).AddComponent<floatKiller>();
		killer.pl = player;
		Transform head = player.transform.Find("PlayerPlane"), cords = player.transform.Find("Cords");
		// The player is set straight into the zone and turned 30 degrees, so the restore must
		// bring back identity local rotation and the local offset and scale, not world values.
		player.transform.position = new Vector3(21.6f, 0.5f, 0);
		player.transform.rotation = Quaternion.Euler(0, 30, 0);
		Run(30);
		Assert.Null(head.parent);
		Assert.Null(cords.parent);
		Assert.NotEqual(new Vector3(21.6f, 0.5f, 0), head.position);
		Run(1, "Horizontal=-1");
		WalkTo(21.6f);
		Run(60);
		// Sixty frames after walking back, both parts are children again, with the cords at 0,
		// -0.5, 0 and the head's x scale at 0.1.
		Assert.Equal(player.transform, head.parent);
		Assert.Equal(new Vector3(0, -0.5f, 0), cords.localPosition);
		Assert.Equal(0.1f, head.localScale.x);
		Assert.Equal(Quaternion.identity, head.localRotation);
		Assert.Equal(2, pm.lives);
	}

	/// <summary>
	/// The zone is named after its mode and acts on target; callers add source, triggerCount or
	/// repeatTrigger where a case needs them.
	/// </summary>
	static trigger Trigger (float x, trigger.Mode mode, Object target) {
		trigger zone = Zone(mode + " Zone", x).AddComponent<trigger>();
		zone.action = mode;
		zone.target = target;
		return zone;
	}

	/// <summary>
	/// Targets are made at 60, 10, out of the player's way; active sets their starting state.
	/// </summary>
	static GameObject Far (string name, bool active = true) {
		GameObject far = Scenes.Make(name, 60, 10);
		far.SetActive(active);
		return far;
	}

	[Fact]
	public void ActivateDeactivateEnableAnimateWithSourceAndCount () {
		GameObject lamp = Far("Lamp", false), door = Far("Door"), gated = Far("Gated", false), counted = Far("Counted", false);
		Light bulb = Far("Bulb").AddComponent<Light>();
		bulb.enabled = false;
		Animation gate = Far("Gate").AddComponent<Animation>();
		Trigger(22.5f, trigger.Mode.Activate, lamp);
		Trigger(24.5f, trigger.Mode.Deactivate, door);
		Trigger(26.5f, trigger.Mode.Enable, bulb);
		Trigger(28.5f, trigger.Mode.Animate, gate.gameObject);
		Trigger(30.5f, trigger.Mode.Activate, gated).source = lamp;
		Trigger(32.5f, trigger.Mode.Activate, counted).triggerCount = 2;
		// After one settling frame, walking to 22.2 reaches the Activate zone at 22.5 but not the
		// Deactivate one at 24.5, so the lamp turns on and the door stays active.
		Run(1);
		WalkTo(22.2f);
		Assert.True(lamp.activeSelf);
		Assert.True(door.activeSelf);
		// Walking to 36 passes every other zone: gated stays off because its trigger has lamp as
		// source, and counted stays off after only the player's entry, since it needs two.
		WalkTo(36);
		Assert.False(door.activeSelf);
		Assert.True(bulb.enabled);
		Assert.True(gate.isPlaying);
		Assert.False(gated.activeSelf);
		Assert.False(counted.activeSelf);
		// The Rock entering the counted zone is the second entry, so counted turns on one frame
		// later.
		Scenes.Make("Rock", 32.5f, 0.5f).AddComponent<BoxCollider>();
		Run(1);
		Assert.True(counted.activeSelf);
	}

	[Fact]
	public void StayOnReverseStayOnCheckpointAndJump () {
		GameObject shown = Far("Shown", false), hidden = Far("Hidden");
		Trigger(22.5f, trigger.Mode.StayOn, shown);
		Trigger(24.5f, trigger.Mode.ReverseStayOn, hidden).repeatTrigger = true;
		Trigger(26.5f, trigger.Mode.Checkpoint, null);
		Trigger(28.5f, trigger.Mode.Jump, null);
		Run(1);
		// StayOn shows its target only while the player is inside: on at 22.2, off again after
		// leaving at 23.6.
		WalkTo(22.2f);
		Assert.True(shown.activeSelf);
		WalkTo(23.6f);
		Assert.False(shown.activeSelf);
		// ReverseStayOn does the opposite, hiding its target inside and showing it again after the
		// player leaves.
		WalkTo(24.2f);
		Assert.False(hidden.activeSelf);
		WalkTo(25.6f);
		Assert.True(hidden.activeSelf);
		// The checkpoint stores the player's position at entry, which lies between 25.5 and where
		// the walk stopped.
		WalkTo(26.2f);
		Assert.InRange(pm.spawningPosition.x, 25.5f, 26.2f);
		// The Jump zone lifts the player above y 1 within five frames; Respawn then puts it
		// exactly at the stored checkpoint.
		WalkTo(28);
		Run(5);
		Assert.True(player.transform.position.y > 1);
		pm.Respawn();
		Assert.Equal(pm.spawningPosition, player.transform.position);
	}

	[Fact]
	public void ReplicateDestroyAndNextLevel () {
		GameObject prefab = Far("Prefab"), marker = Scenes.Make("Marker", 50, 5), doomed = Far("Doomed");
		prefab.AddComponent<Light>();
		Trigger(22.5f, trigger.Mode.Replicate, marker).source = prefab;
		trigger destroy = Trigger(24.5f, trigger.Mode.Destroy, doomed);
		destroy.source = player;
		destroy.repeatTrigger = true;
		Trigger(17.5f, trigger.Mode.NextLevel, null);
		Run(1);
		// Entering the Replicate zone destroys marker and leaves a clone of prefab at marker's old
		// position 50, 5, 0, with its Light.
		WalkTo(22.2f);
		Assert.False(marker);
		GameObject copy = GameObject.Find("Prefab(Clone)");
		Assert.Equal(new Vector3(50, 5, 0), copy.transform.position);
		Assert.NotNull(copy.GetComponent<Light>());
		// With the player as source, entering the Destroy zone costs half a life (2.5 left) and
		// puts the player back before x 21 while doomed stays; the Rock entering next destroys
		// doomed.
		WalkTo(24.2f);
		Assert.Equal(2.5f, pm.lives);
		Assert.True(player.transform.position.x < 21);
		Scenes.Make("Rock", 24.5f, 0.5f).AddComponent<BoxCollider>();
		Run(1);
		Assert.False(doomed);
		// The NextLevel zone at 17.5 lies behind the start, so walking back to 18 loads level 2.
		WalkTo(18);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void OnlyTheJetpackHitboxStopsTheGasAndLavaAndWaterfallFollowTheirEvents () {
		GameObject gas = Far("Gas"), fire = Far("Fire", false);
		gas.AddComponent<ParticleEmitter>();
		gasTrigger valve = Zone("Gas Zone", 22.5f).AddComponent<gasTrigger>();
		valve.gas = gas;
		valve.fire = fire;
		GameObject lava = Far("Lava");
		ParticleEmitter flow = Emitter("Flow", lava);
		lava.AddComponent<lavaControl>();
		stopEmitTest fall = Far("Waterfall").AddComponent<stopEmitTest>();
		ParticleEmitter splash = Emitter("Splash"), ball = Emitter("Ball Fall"), pipe = Emitter("Pipe Fall"), sparks = Emitter("Ball Sparks"), pipeSparks = Emitter("Pipe Sparks");
		fall.lava_spl = splash.gameObject;
		fall.wf1 = ball.gameObject;
		fall.wf2 = pipe.gameObject;
		fall.sparks1 = sparks.gameObject;
		fall.sparks2 = pipeSparks.gameObject;
		Run(1);
		// The player alone leaves the gas on and the fire inactive; only the Jetpack_hitbox
		// collider added under the player stops the gas and activates the fire.
		WalkTo(22.2f);
		Assert.True(gas.particleEmitter.emit);
		Assert.False(fire.activeSelf);
		BoxCollider hitbox = Scenes.Make("Jetpack_hitbox", 0, 0, player.transform).AddComponent<BoxCollider>();
		Run(1);
		Assert.False(gas.particleEmitter.emit);
		Assert.True(fire.activeSelf);

		// The two messages turn the emitter on lava's child Flow off and on.
		lava.SendMessage("stopLavaFlow");
		Assert.False(flow.emit);
		lava.SendMessage("startLavaFlow");
		Assert.True(flow.emit);

		// stopWaterfall cuts the ball fall and its sparks at once, while the pipe side runs on; 61
		// frames later (about 2 s) it stops too and the splash drops to 10 to 20.
		fall.gameObject.SendMessage("stopWaterfall");
		Assert.False(ball.emit || sparks.emit);
		Assert.True(pipe.emit && pipeSparks.emit);
		Run(61);
		Assert.False(pipe.emit || pipeSparks.emit);
		Assert.Equal((10f, 20f), (splash.minEmission, splash.maxEmission));
		// startWaterfall restarts the ball side at once; the pipe side, and the splash at 50 to
		// 75, follow 61 frames later.
		fall.gameObject.SendMessage("startWaterfall");
		Assert.True(ball.emit && sparks.emit);
		Run(61);
		Assert.True(pipe.emit && pipeSparks.emit && splash.emit);
		Assert.Equal((50f, 75f), (splash.minEmission, splash.maxEmission));
	}

	[Fact]
	public void SolidBodiesPressTheButtonAndHoldTheDoor () {
		Animation press = Far("Press").AddComponent<Animation>(), door = Far("Door").AddComponent<Animation>();
		buttonAnimation button = Zone("Button", 22.5f).AddComponent<buttonAnimation>();
		button.target = press.gameObject;
		// Probe is a trigger-only box inside the button; the count stays 0 beside it and 1 after
		// it leaves, showing that trigger boxes are not counted.
		GameObject probe = Zone("Probe", 22.5f);
		Zone("Plate", 24.5f).AddComponent<doorButton>().target = door.gameObject;
		Run(2);
		Assert.Equal(0, button.inside);
		Assert.False(press.isPlaying);
		WalkTo(22.2f);
		Assert.Equal(1, button.inside);
		Assert.True(press.IsPlaying("button_down"));
		probe.transform.position = new Vector3(60, 0.5f, 0);
		Run(1);
		Assert.Equal(1, button.inside);
		Assert.True(press.IsPlaying("button_down"));
		// Leaving drops the count to 0 and plays button_up; entering and then leaving the plate
		// plays the door's two clips in turn.
		WalkTo(23.8f);
		Assert.Equal(0, button.inside);
		Assert.True(press.IsPlaying("button_up"));
		WalkTo(24.2f);
		Assert.True(door.IsPlaying("puristin_kentta_ovi"));
		WalkTo(25.8f);
		Assert.True(door.IsPlaying("puristin_kentta_ovi_kiinni"));
	}

	[Fact]
	public void CylinderPingPongsCubeFollowsHorizontalAndLampLoops () {
		GameObject cylinder = Scenes.Make("Cylinder", 40, 0);
		cylinder.AddComponent<AudioSource>();
		cylinder.AddComponent<moveCylinder>().in_between = 1;
		GameObject cube = Scenes.Make("Cube", 44, 0);
		cube.AddComponent<moveCube>();
		GameObject lamp = Far("Lamp");
		lamp.AddComponent<Animation>();
		lamp.AddComponent<lamppuTesti>();
		// With in_between 1 the cylinder is near 1.5 by frame 10, back at 0 with its sound playing
		// by frame 18, and above 0.5 by frame 22.
		Run(10);
		Near(1.5f, cylinder.transform.position.y);
		Assert.False(cylinder.audio.isPlaying);
		Run(8);
		Near(0, cylinder.transform.position.y);
		Assert.True(cylinder.audio.isPlaying);
		Run(4);
		Assert.True(cylinder.transform.position.y > 0.5f);
		// Thirty frames of right input move the cube one unit, from 44 to 45, and the lamp's
		// animation is set to loop.
		Run(30, "Horizontal=1");
		Near(45, cube.transform.position.x);
		Assert.Equal(WrapMode.Loop, lamp.animation.wrapMode);
	}

	[Fact]
	public void TheTriggersArmTheBallCrashAndTheMeltedCan () {
		GameObject track = Far("Track");
		ParticleEmitter explosion = Emitter("Small explosion", track);
		explosion.emit = false;
		GameObject ball = Scenes.Make("Ball", 0, 0, track.transform);
		ball.AddComponent<Animation>().Play("ball_waiting");
		Animation first = Far("Can 1").AddComponent<Animation>(), second = Far("Can 2").AddComponent<Animation>();
		second.Play("can_idle");
		ball.AddComponent<startRollingAni>().cans = new[] { first.gameObject, second.gameObject };
		Zone("Crash Zone", 22.5f).AddComponent<trigger_ballCrash>().target = ball;
		GameObject can = Far("Can");
		can.AddComponent<Animation>();
		destroyAndFloatCan melt = can.AddComponent<destroyAndFloatCan>();
		ParticleEmitter sparks = Emitter("Sparks", can);
		sparks.emit = false;
		Animation floating = Far("Floating Can").AddComponent<Animation>();
		melt.floatingCan = floating.gameObject;
		Zone("Fall Zone", 24.5f).AddComponent<trigger_fall>().target = can;
		// Before the player enters the crash zone, checkStartRolling and tryFall do nothing: the
		// ball keeps ball_waiting and the floating can stays still.
		Run(1);
		ball.SendMessage("checkStartRolling");
		can.SendMessage("tryFall");
		Assert.True(ball.animation.IsPlaying("ball_waiting"));
		Assert.False(floating.isPlaying);
		WalkTo(22.2f);
		// After entry, checkStartRolling rolls the ball, plays the first can's clip and stops the
		// second can's can_idle.
		ball.SendMessage("checkStartRolling");
		Assert.True(ball.animation.IsPlaying("ball_rolling_down"));
		Assert.True(first.IsPlaying("can_crahses_ball"));
		Assert.False(second.isPlaying);
		ball.SendMessage("runExplosion");
		Assert.True(explosion.emit);
		// Entering the fall zone starts the sparks; tryFall then plays the crash and queues the
		// floating can's rise and float clips, as its ToString reports.
		WalkTo(24.2f);
		Assert.True(sparks.emit);
		can.SendMessage("tryFall");
		Assert.True(can.animation.IsPlaying("melted_metal_crash"));
		Assert.Equal("melted_metal_picker_rise then melted_metal_picker_float", floating.ToString());
		// stopSparks and destroyThis turn the sparks off and disable the component, so walking out
		// and back into the fall zone starts no sparks.
		can.SendMessage("stopSparks");
		can.SendMessage("destroyThis");
		Assert.False(sparks.emit);
		Assert.False(melt.enabled);
		WalkTo(23);
		WalkTo(24.2f);
		Assert.False(sparks.emit);
	}
}
