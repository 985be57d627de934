// A plain stand-in for Unity's static services: Time, Input, Application, Screen, Debug and the
// immediate-mode GUI, which records what it draws for the host to print.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get { return Host.delta; } }
		public static float time { get { return (float)Host.now; } }
	}

	public enum KeyCode { None, Escape, V }

	public static class Input {
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis (string axisName) { return axes.GetValueOrDefault(axisName); }
		public static bool GetButton (string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown (string buttonName) { return down.Contains(buttonName); }
		public static bool GetButtonUp (string buttonName) { return up.Contains(buttonName); }
		public static bool GetKey (string name) { return held.Contains(name); }
		public static bool GetKeyDown (string name) { return down.Contains(name); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key.ToString().ToLowerInvariant()); }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }
	}

	public static class Application {
		public static int loadedLevel { get { return Host.level; } }

		public static void LoadLevel (int index) {
			Host.pendingLevel = index;
		}

		public static void Quit () {
			Host.quit = true;
		}
	}

	public static class Screen {
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		/// <summary>
		/// Only records the label's text in Host.drawn and ignores the rectangle, where Unity draws
		/// it on screen.
		/// </summary>
		public static void Label (Rect position, string text) {
			Host.drawn.Add("Label \"" + text + "\"");
		}

		/// <summary>
		/// Reports a click when Host.click equals the button's text, not from the mouse; Unity
		/// returns true only on a real click.
		/// </summary>
		public static bool Button (Rect position, string text) {
			Host.drawn.Add("Button [" + text + "]");
			return Host.click == text;
		}

		public static void DrawTexture (Rect position, Texture image) {
			Host.drawn.Add("Texture " + (image == null ? "none" : image.name));
		}

		public static void BeginGroup (Rect position) {
			Host.drawn.Add("{");
		}

		public static void EndGroup () {
			Host.drawn.Add("}");
		}
	}
}
