// The host surface of the stand-in engine: what Unity's player does around the scripts. It loads
// scenes through the host's builder, takes held input and steps frames (Awake, Start, trigger
// messages, Update, coroutines, OnGUI for a click and then for the repaint, then a requested level).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static HashSet<string> nextHeld = new HashSet<string>();
		static Dictionary<string, float> nextAxes = new Dictionary<string, float>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static double now;
		internal static float delta;
		internal static int frame, level, pendingLevel = -1;

		public static Action<int> builder;
		public static int screenWidth = 800, screenHeight = 600;
		public static string click;
		public static bool quit;
		public static bool rethrow;
		public static List<string> drawn = new List<string>();

		public static void Reset () {
			unload();
			Input.held.Clear();
			Input.axes.Clear();
			nextHeld.Clear();
			nextAxes.Clear();
			now = delta = 0;
			frame = level = 0;
			pendingLevel = -1;
			click = null;
			quit = false;
		}

		public static void Load (int index) {
			unload();
			level = index;
			builder(index);
		}

		static void unload () {
			foreach (GameObject go in objects.ToArray()) go.destroy();
			behaviours.Clear();
			pendingAwake.Clear();
			routines.Clear();
			touching.Clear();
			drawn.Clear();
		}

		/// <summary>What is held in the next step: "Name=value" for an axis, else a button or key name.</summary>
		public static void Hold (params string[] inputs) {
			nextHeld.Clear();
			nextAxes.Clear();
			foreach (string input in inputs) {
				string[] pair = input.Split('=');
				nextHeld.Add(pair[0]);
				if (pair.Length == 2) nextAxes[pair[0]] = float.Parse(pair[1], System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		public static void Step (float deltaTime = 1f / 30) {
			frame++;
			delta = deltaTime;
			now += deltaTime;
			Input.down = new HashSet<string>(nextHeld.Except(Input.held));
			Input.up = new HashSet<string>(Input.held.Except(nextHeld));
			Input.held = new HashSet<string>(nextHeld);
			Input.axes = new Dictionary<string, float>(nextAxes);

			pendingAwake.RemoveAll(b => b.destroyed);
			// Awake runs here, at the next Step after AddComponent and once the object is active
			// in the hierarchy. Unity calls it during AddComponent on an active object. The loop
			// repeats, so behaviours that an Awake adds or activates are woken in the same step.
			for (List<MonoBehaviour> ready; (ready = pendingAwake.FindAll(b => b.gameObject.activeInHierarchy)).Count > 0; ) {
				foreach (MonoBehaviour b in ready) {
					pendingAwake.Remove(b);
					if (!b.destroyed) call(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in live()) {
				if (!b.started) {
					b.started = true;
					call(b, "Start");
				}
			}
			triggers();
			foreach (MonoBehaviour b in live()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) call(b, "Update");
			}
			foreach (Coroutine c in routines.ToArray()) {
				if (c.stopped) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
				else if (c.due() && !c.step()) routines.Remove(c);
			}
			if (click != null) gui();
			click = null;
			gui();
			if (pendingLevel >= 0) {
				int next = pendingLevel;
				pendingLevel = -1;
				Load(next);
			}
		}

		/// <summary>One OnGUI pass: a click's event pass, or the repaint pass that is recorded.</summary>
		static void gui () {
			// OnGUI is called only for a click's pass and for the repaint pass, with no Layout
			// pass. Unity sends Layout before each event.
			drawn.Clear();
			foreach (MonoBehaviour b in live()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) call(b, "OnGUI");
			}
		}

		static MonoBehaviour[] live () {
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy && !pendingAwake.Contains(b)).ToArray();
		}

		static bool overlap (Collider a, Collider b) {
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void triggers () {
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is Collider col && col.enabled) colliders.Add(col);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && overlap(a, b)) now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) pair in now) {
				string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
				both(pair, message);
			}
			foreach ((Collider a, Collider b) pair in touching) {
				if (now.Contains(pair)) continue;
				bool still = colliders.Contains(pair.a) && colliders.Contains(pair.b);
				if (still) both(pair, "OnTriggerExit");
			}
			touching = now;
		}

		static void both ((Collider a, Collider b) pair, string message) {
			if (pair.a && pair.b) send(pair.a.gameObject, message, pair.b, true);
			if (pair.a && pair.b) send(pair.b.gameObject, message, pair.a, true);
		}

		internal static MethodInfo method (Type type, string name, int arguments) {
			var key = (type, name, arguments);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo[] named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= arguments).OrderByDescending(m => m.GetParameters().Length).ToArray();
				if (named.Length > 0) found = named[0];
			}
			return methods[key] = found;
		}

		static void call (MonoBehaviour b, string name) {
			MethodInfo m = method(b.GetType(), name, 0);
			if (m != null) invoke(b, m, null);
		}

		/// <summary>
		/// An object without a matching method is skipped silently. Unity's SendMessage by default
		/// logs an error when no receiver is found.
		/// </summary>
		internal static void send (GameObject go, string name, object value, bool withValue) {
			foreach (Component c in go.components.ToArray()) {
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				MethodInfo m = method(b.GetType(), name, withValue ? 1 : 0);
				if (m == null) continue;
				object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
				if (m.ReturnType == typeof(System.Collections.IEnumerator)) b.StartCoroutine((System.Collections.IEnumerator)invoke(b, m, args));
				else invoke(b, m, args);
			}
		}

		static object invoke (MonoBehaviour b, MethodInfo m, object[] args) {
			try {
				return m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				fail(e.InnerException);
				return null;
			}
		}

		internal static void fail (Exception e) {
			if (rethrow) ExceptionDispatchInfo.Capture(e).Throw();
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}
}
