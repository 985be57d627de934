// A small working replacement for the iTween tweening library, written from the game's calls: a
// tween is a component on its target that moves, turns or fades it a little each frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, loop, pingPong }

	public static GameObject cameraFade;

	string tweenName;
	string kind;
	Vector3 from, to;
	bool[] axes = { true, true, true };
	float time = 1, delay, elapsed;
	string easetype = "linear";
	LoopType loopType = LoopType.none;
	string onupdate, oncomplete;
	bool begun;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static float number (Hashtable args, string key, float otherwise) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static iTween launch (GameObject target, string kind, Hashtable args, string vectorKey) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.tweenName = args["name"] as string;
		tween.time = number(args, "time", 1);
		tween.delay = number(args, "delay", 0);
		if (args.Contains("easetype")) tween.easetype = args["easetype"].ToString();
		if (args.Contains("looptype")) tween.loopType = (LoopType)args["looptype"];
		tween.onupdate = args["onupdate"] as string;
		tween.oncomplete = args["oncomplete"] as string;
		if (args.Contains(vectorKey)) tween.to = (Vector3)args[vectorKey];
		else tween.axes = new[] { args.Contains("x"), args.Contains("y"), args.Contains("z") };
		tween.to = new Vector3(number(args, "x", tween.to.x), number(args, "y", tween.to.y), number(args, "z", tween.to.z));
		return tween;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		launch(target, "move", args, "position");
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		launch(target, "rotate", args, "rotation");
	}

	public static void StopByName (string name) {
		foreach (iTween tween in FindObjectsOfType<iTween>()) {
			if (tween.tweenName == name) Destroy(tween);
		}
	}

	/// <summary>
	/// The fade is a plain object with a black, fully clear material, not the GUI texture object
	/// iTween creates for it.
	/// </summary>
	public static void CameraFadeAdd () {
		if (cameraFade) return;
		cameraFade = new GameObject("iTween Camera Fade");
		cameraFade.AddComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 0, 0, 0));
	}

	public static Texture2D CameraTexture (Color color) {
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, color);
		return texture;
	}

	public static void CameraFadeSwap (Texture2D texture) {
		Material overlay = cameraFade.renderer.material;
		Color color = texture.GetPixel(0, 0);
		color.a = overlay.GetColor("_Color").a;
		overlay.SetColor("_Color", color);
	}

	public static void CameraFadeFrom (Hashtable args) {
		foreach (iTween running in cameraFade.GetComponents<iTween>()) Destroy(running);
		iTween tween = launch(cameraFade, "fade", args, "alpha");
		tween.axes = new[] { true, true, true };
		tween.to = new Vector3(0, 0, 0);
		tween.apply(new Vector3(number(args, "amount", 1), 0, 0));
	}

	Vector3 current () {
		if (kind == "move") return transform.position;
		if (kind == "rotate") return transform.eulerAngles;
		return new Vector3(renderer.material.GetColor("_Color").a, 0, 0);
	}

	void apply (Vector3 value) {
		Vector3 now = current();
		value = new Vector3(axes[0] ? value.x : now.x, axes[1] ? value.y : now.y, axes[2] ? value.z : now.z);
		if (kind == "move") transform.position = value;
		else if (kind == "rotate") transform.rotation = Quaternion.Euler(value);
		else {
			Color color = renderer.material.GetColor("_Color");
			color.a = value.x;
			renderer.material.SetColor("_Color", color);
		}
	}

	/// <summary>
	/// Only easeInOutCubic is shaped; any other or unset ease type runs linearly, whereas iTween
	/// defaults to easeOutExpo and shapes each of its named types.
	/// </summary>
	float ease (float t) {
		if (easetype != "easeInOutCubic") return t;
		return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) {
			begun = true;
			from = current();
		}
		float t = time > 0 ? Math.Min((elapsed - delay) / time, 1) : 1;
		apply(Vector3.Lerp(from, to, ease(t)));
		if (onupdate != null) gameObject.SendMessage(onupdate);
		if (t < 1) return;
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
		if (loopType == LoopType.none) Destroy(this);
		else {
			if (loopType == LoopType.pingPong) {
				Vector3 back = from;
				from = to;
				to = back;
			} else apply(from);
			elapsed = delay;
		}
	}
}
