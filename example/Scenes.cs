/*
 * Builds every scene in code. Start clears the Host, installs Build as its builder and loads the
 * given index, and Host calls Build again for any later level change. Index 0 gives the menu, and
 * any other index gives the same Level layout. Level puts a Player with camera, audio and pause
 * menu at the origin. Torso parts, a crate and a wall with a destroyable hitbox lie to its right,
 * and leg parts to its left. Scripts later find these objects by their names, so renaming one here
 * changes what they find.
 */
using UnityEngine;

/// <summary>
/// The scenes that the engine would load: 0 is the menu, 1 to 4 the level layout (the level scenes
/// are not in the repo, so each holds what the scripts look up by name).
/// </summary>
public static class Scenes {

	public static void Start (int level) {
		Host.Reset();
		// The builder must be set before Load, because Load calls it at once and Host.Step calls
		// Load again when a level is requested.
		Host.builder = Build;
		Host.Load(level);
	}

	public static void Build (int level) {
		// Every nonzero index, 1 to 4 or any other, builds the same layout.
		if (level == 0) Menu();
		else Level();
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are taken relative to the parent when one
	/// is given; z is always 0.
	/// </summary>
	public static GameObject Make (string name, float x, float y, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// A 1×1 texture that carries only its name.
	/// </summary>
	static Texture2D blank (string name) {
		return new Texture2D(1, 1) { name = name };
	}

	public static void Menu () {
		// The menu scene is a camera and one object that carries both MainMenuBehaviour and
		// MainMenuBehavior.
		Make("Main Camera", 0, 1).AddComponent<Camera>();
		GameObject menu = Make("Menu", 0, 0);
		MainMenuBehaviour book = menu.AddComponent<MainMenuBehaviour>();
		book.mainMenuSkin = new GUISkin();
		book.frontCover = blank("frontCover");
		book.contents = blank("contents");
		book.spreadWithLines = blank("spreadWithLines");
		book.backCover = blank("backCover");
		book.hats = blank("hats");
		menu.AddComponent<MainMenuBehavior>();
	}

	/// <summary>
	/// A child plane scaled to a tenth, offset by y and given a MeshRenderer, with component T on
	/// that same plane.
	/// </summary>
	static T sprite<T> (string name, Transform parent, float y = 0) where T : Component, new() {
		GameObject plane = Make(name, 0, y, parent);
		plane.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		plane.AddComponent<MeshRenderer>();
		return plane.AddComponent<T>();
	}

	/// <summary>
	/// Returns an array of length size with only the first count slots filled; sources(music, 4,
	/// 10) gives 4 AudioSources and 6 nulls.
	/// </summary>
	static AudioSource[] sources (GameObject go, int count, int size) {
		AudioSource[] all = new AudioSource[size];
		for (int i = 0; i < count; i++) all[i] = go.AddComponent<AudioSource>();
		return all;
	}

	/// <summary>
	/// Each pickable part is a trigger at height 0.5 with a merge component. It is named "Torso" or
	/// "Legs", the names Program.Status looks for under the Player.
	/// </summary>
	static GameObject part (string name, float x) {
		GameObject go = Make(name, x, 0.5f);
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.AddComponent<merge>();
		return go;
	}

	static GameObject torsoPart<T> (torso.Mode mode, float x) where T : Component, new() {
		GameObject go = part("Torso", x);
		go.AddComponent<torso>().activeTorso = mode;
		sprite<T>("TorsoPlane", go.transform);
		return go;
	}

	static GameObject legsPart<T> (legs.Mode mode, float x) where T : Component, new() {
		GameObject go = part("Legs", x);
		go.AddComponent<legs>().activeLegs = mode;
		sprite<T>("LegPlane", go.transform);
		return go;
	}

	static void emitter (string name, Transform parent) {
		Make(name, 0, 0, parent).AddComponent<ParticleEmitter>().emit = false;
	}

	public static void Level () {
		// A controller of height 1 centred at y 0.5 has its bottom at 0.5 − 1/2 = 0, so it starts
		// on the ground plane that CharacterController.Move keeps it above.
		GameObject player = Make("Player", 0, 0.5f);
		player.tag = "Player";
		CharacterController body = player.AddComponent<CharacterController>();
		body.height = 1;
		player.AddComponent<playerMovement>().runSpeed = 3;
		player.AddComponent<components>();
		player.AddComponent<flatDeath>();
		player.AddComponent<floatDeath>();
		player.AddComponent<AudioSource>();
		ani_head head = sprite<ani_head>("PlayerPlane", player.transform);
		head.blink_waitBefore = 2;
		head.blink_between = 0.1f;
		sprite<ani_chords>("Cords", player.transform, -0.5f);
		// The spotlight ends up at local (2, 0, -1) and starts inactive.
		GameObject spot = Make("Spotlight", 2, 0, player.transform);
		spot.AddComponent<Light>();
		spot.transform.localPosition = new Vector3(2, 0, -1);
		spot.SetActive(false);
		Make("Glow", 0, 0, player.transform).AddComponent<Light>();
		Make("Fade", 0, 0, player.transform).AddComponent<cameraFadeOutTest>();

		Make("Audio", 0, 0).AddComponent<soundEngine>();
		GameObject music = Make("Music", 0, 0);
		AudioSource[] tracks = sources(music, 4, 10);
		// Only track 0 stays audible; tracks 1 to 3 start at volume 0.
		for (int i = 1; i < 4; i++) tracks[i].volume = 0;
		music.AddComponent<musicScript>().tracks = tracks;
		GameObject effects = Make("SoundEffects", 0, 0);
		// Seven AudioSources fill slots 0 to 6, and slots 7 to 9 stay null.
		effects.AddComponent<soundEffectsScript>().soundEffects = sources(effects, 7, 10);

		GameObject camera = Make("Main Camera", 0, 1);
		camera.AddComponent<Camera>();
		cameraMovement_2 follow = camera.AddComponent<cameraMovement_2>();
		follow.korkeus = 1;
		follow.korjausNopeus = 2;
		camera.AddComponent<cameraFadeInTest>();
		// The page under the camera starts inactive.
		Make("page", 0, 0, camera.transform).SetActive(false);
		Make("Pause Menu", 0, 0).AddComponent<PauseMenuBehaviour>().lifePicture = blank("lifePicture");

		// The torso parts lie to the right at x 3 (arms), 9 (lights) and 12 (drill), with the
		// crate between them at 6.
		torsoPart<ani_arms>(torso.Mode.Arms, 3);
		GameObject crate = Make("Crate", 6, 0.5f);
		crate.AddComponent<BoxCollider>();
		crate.AddComponent<Rigidbody>();
		// Grab is a trigger twice the crate's width in x, and it carries pickable.
		GameObject grab = Make("Grab", 0, 0, crate.transform);
		grab.transform.localScale = new Vector3(2, 1, 1);
		grab.AddComponent<BoxCollider>().isTrigger = true;
		grab.AddComponent<pickable>();
		torsoPart<ani_light>(torso.Mode.Lights, 9);
		GameObject drill = torsoPart<ani_drill>(torso.Mode.Drill, 12);
		// The drill part gets a "Drill" child at local x 1, which has its own DrillPlane.
		sprite<ani_drill_head>("DrillPlane", Make("Drill", 1, 0, drill.transform).transform);

		GameObject wall = Make("Wall", 16, 1);
		wall.transform.localScale = new Vector3(1, 2, 1);
		wall.AddComponent<MeshRenderer>();
		wall.AddComponent<BoxCollider>();
		// Collider.min and max take the box size from the object's own localScale. The hitbox is
		// therefore a 2 by 2 trigger around the wall's position and reaches past the wall's 1-wide
		// collider.
		GameObject hitbox = Make("Hitbox", 0, 0, wall.transform);
		hitbox.transform.localScale = new Vector3(2, 2, 1);
		hitbox.AddComponent<BoxCollider>().isTrigger = true;
		destroyable breakable = hitbox.AddComponent<destroyable>();
		breakable.source = crate;
		breakable.respawnAfter = 3;
		GameObject wallEffects = Make("effects", 0, 0, wall.transform);
		wallEffects.AddComponent<AudioSource>();
		emitter("particleEffect", wallEffects.transform);

		// The leg parts lie to the left at x -3 (jump), -6 (wheels) and -9 (jetpack).
		legsPart<ani_jump>(legs.Mode.Jump, -3);
		// The Smoke Trail emitter hangs under the wheels part's LegPlane, not under the part
		// itself.
		emitter("Smoke Trail", legsPart<ani_wheels>(legs.Mode.Wheels, -6).transform.Find("LegPlane"));
		GameObject jetpack = legsPart<ani_jetpack>(legs.Mode.Jetpack, -9);
		emitter("smoke", jetpack.transform);
		emitter("flameIn", jetpack.transform);
		emitter("flameOut", jetpack.transform);
		Make("flameLight", 0, 0, jetpack.transform).AddComponent<Light>();
	}
}
