// A plain stand-in for Unity's built-in components: colliders with a flat-ground character
// controller, and audio, animation, particles, lights, cameras and renderers that only hold state.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 min { get { return transform.position - transform.localScale / 2; } }
		internal virtual Vector3 max { get { return transform.position + transform.localScale / 2; } }
	}

	public class BoxCollider : Collider {
	}

	public class CharacterController : Collider {
		public float height = 2;
		public float radius = 0.5f;
		public Vector3 center;
		public float stepOffset = 0.3f;
		bool grounded;

		public bool isGrounded { get { return grounded; } }

		internal Vector3 extent { get { return new Vector3(radius, height / 2, radius); } }
		internal override Vector3 min { get { return transform.position + center - extent; } }
		internal override Vector3 max { get { return transform.position + center + extent; } }

		/// <summary>
		/// Unlike Unity's CharacterController, Move ignores every other collider. It only keeps the
		/// bottom, y + center.y − height/2, from going below y = 0. isGrounded is true when that
		/// bottom ends at most 1e-4 above 0.
		/// </summary>
		public void Move (Vector3 motion) {
			if (!enabled) return;
			Vector3 p = transform.position + motion;
			float bottom = p.y + center.y - height / 2;
			if (bottom < 0) p.y -= bottom;
			grounded = bottom <= 1e-4f;
			transform.position = p;
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		Color[] pixels;
		int width;

		public Texture2D (int width, int height) {
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel (int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color GetPixel (int x, int y) { return pixels[y * width + x]; }
	}

	public class GUISkin : Object {
	}

	public class Material : Object {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetTextureOffset (string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset (string propertyName) { return offsets.GetValueOrDefault(propertyName); }
		public void SetTextureScale (string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureScale (string propertyName) { return scales.GetValueOrDefault(propertyName, new Vector2(1, 1)); }
		public void SetColor (string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor (string propertyName) { return colors.GetValueOrDefault(propertyName, new Color(1, 1, 1)); }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material own;

		public Material material {
			get { return own ?? (own = new Material { name = name }); }
			set { own = value; }
		}

		internal override Component clone () {
			Renderer r = (Renderer)base.clone();
			r.own = null;
			return r;
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class Camera : Behaviour {
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
		public float minEmission = 50;
		public float maxEmission = 50;
	}

	public class AudioSource : Behaviour {
		float level = 1;
		bool playing;
		public float pitch = 1;
		public bool mute;
		public float time;
		public int timeSamples;

		public float volume {
			get { return level; }
			set { level = value < 0 ? 0 : value > 1 ? 1 : value; }
		}

		public bool isPlaying { get { return playing; } }

		/// <summary>
		/// Play only sets the flag, so isPlaying stays true until Stop. In Unity it turns false
		/// once a non-looping clip ends.
		/// </summary>
		public void Play () {
			playing = true;
		}

		public void Stop () {
			playing = false;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum QueueMode { CompleteOthers = 0, PlayNow = 5 }

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		public string clip = "default";
		string current;
		List<string> queued = new List<string>();

		public bool isPlaying { get { return current != null; } }

		public bool IsPlaying (string name) {
			return current == name;
		}

		public bool Play () {
			return Play(clip);
		}

		public bool Play (string animation) {
			current = animation;
			queued.Clear();
			return true;
		}

		public void PlayQueued (string animation) {
			PlayQueued(animation, QueueMode.CompleteOthers);
		}

		/// <summary>
		/// Queued names are only recorded and never start, and CrossFade switches at once. Unity
		/// plays a queued clip after the others and blends a crossfade over fadeLength.
		/// </summary>
		public void PlayQueued (string animation, QueueMode queue) {
			if (queue == QueueMode.PlayNow || current == null) current = animation;
			else queued.Add(animation);
		}

		public void CrossFade (string animation, float fadeLength) {
			Play(animation);
		}

		public void Stop () {
			current = null;
			queued.Clear();
		}

		public override string ToString () {
			return current + (queued.Count > 0 ? " then " + string.Join(", ", queued) : "");
		}

		internal override Component clone () {
			Animation a = (Animation)base.clone();
			a.queued = new List<string>(queued);
			return a;
		}
	}
}
