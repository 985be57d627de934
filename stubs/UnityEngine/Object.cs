// A plain stand-in for the Unity engine (4.x API): objects, components, behaviours and coroutines.
// Not Unity; only what the game's scripts call. See Host.cs for the frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string ownName;
		internal bool destroyed;

		public virtual string name {
			get { return ownName; }
			set { ownName = value; }
		}

		static bool missing (Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool (Object o) {
			return !missing(o);
		}

		public static bool operator == (Object a, Object b) {
			if (missing(a) || missing(b)) return missing(a) && missing(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object o ? this == o : other == null && missing(this);
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		public override string ToString () {
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>
		/// Destroy acts at once, unlike Unity, which destroys at the end of the frame. The object
		/// leaves Host.objects immediately and compares equal to null from then on.
		/// </summary>
		public static void Destroy (Object o) {
			if (missing(o)) return;
			if (o is GameObject go) go.destroy();
			else if (o is Component c && !(c is Transform)) {
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		/// <summary>
		/// Inactive objects are included here. Unity returns only active ones.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject go in Host.objects) found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}

		/// <summary>
		/// Components are copied with MemberwiseClone, so a list or array they hold is shared by
		/// the original and the copy, Animation's queue excepted. Unity copies serialized lists.
		/// References that point into the copied hierarchy are remapped to the copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = source.copy(copies);
			foreach (object made in copies.Values) {
				if (!(made is Component c)) continue;
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						if (value != null && copies.TryGetValue(value, out object mapped)) f.SetValue(c, mapped);
					}
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject) return copy;
			return copies[original] as Object;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			Host.objects.Add(this);
			add(new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy {
			get { return selfActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } }

		/// <summary>
		/// Only the flag changes, and no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			selfActive = value;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		internal Component add (Component c) {
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour b) {
				Host.behaviours.Add(b);
				Host.pendingAwake.Add(b);
			}
			return c;
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)add(new T());
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T found) return found;
			return null;
		}

		public T[] GetComponents<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public Component GetComponent (string typeName) {
			return components.Find(c => c.GetType().Name == typeName);
		}

		public T GetComponentInChildren<T> () where T : Component {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T>();
			collect(found);
			return found.ToArray();
		}

		void collect<T> (List<T> found) where T : Component {
			if (!activeInHierarchy) return;
			foreach (Component c in components) if (c is T t) found.Add(t);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.collect(found);
		}

		public static GameObject Find (string name) {
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Host.objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path[i]) {
					t = t.parent;
					i--;
				}
				if (i < 0 && (t == null || !name.StartsWith("/"))) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public void SendMessage (string methodName) {
			Host.send(this, methodName, null, false);
		}

		public void SendMessage (string methodName, object value) {
			Host.send(this, methodName, value, true);
		}

		internal void destroy () {
			foreach (Transform child in transform.children.ToArray()) child.gameObject.destroy();
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Host.objects.Remove(this);
		}

		internal GameObject copy (Dictionary<object, object> copies) {
			GameObject made = new GameObject(name);
			made.tag = tag;
			made.selfActive = selfActive;
			copies[this] = made;
			copies[transform] = made.transform;
			made.transform.localPosition = transform.localPosition;
			made.transform.localRotation = transform.localRotation;
			made.transform.localScale = transform.localScale;
			for (int i = 1; i < components.Count; i++) {
				Component c = components[i].clone();
				copies[components[i]] = c;
				made.add(c);
			}
			foreach (Transform child in transform.children) {
				GameObject childCopy = child.gameObject.copy(copies);
				childCopy.transform.attach(made.transform);
			}
			return made;
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}
		public bool active { get { return owner.active; } }

		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Light light { get { return owner.light; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T>();
		}

		public Component GetComponent (string typeName) {
			return owner.GetComponent(typeName);
		}

		public T GetComponentInChildren<T> () where T : Component {
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			return owner.GetComponentsInChildren<T>();
		}

		internal virtual Component clone () {
			Component c = (Component)MemberwiseClone();
			c.destroyed = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.step()) Host.routines.Add(c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName) {
			MethodInfo m = Host.method(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void StopAllCoroutines () {
			foreach (Coroutine c in Host.routines) if (c.owner == this) c.stopped = true;
			Host.routines.RemoveAll(c => c.owner == this);
		}

		internal override Component clone () {
			MonoBehaviour b = (MonoBehaviour)base.clone();
			b.started = false;
			return b;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool stopped;
		internal int frame;
		internal double wakeAt;

		internal bool step () {
			bool more;
			try {
				more = routine.MoveNext();
			} catch (Exception e) {
				Host.fail(e);
				return false;
			}
			if (!more || stopped) return false;
			frame = Host.frame;
			// Only WaitForSeconds delays the routine. Any other yielded value, including a
			// Coroutine, resumes on the next frame, while Unity waits for a yielded Coroutine to
			// finish.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wakeAt = Host.now + (wait != null ? wait.seconds : 0);
			return true;
		}

		internal bool due () {
			return Host.frame > frame && Host.now >= wakeAt - 1e-4;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}
}
