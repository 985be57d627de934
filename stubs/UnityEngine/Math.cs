// A plain stand-in for Unity's math types: vectors, quaternions, colours, rects, Mathf and Random.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static bool operator == (Vector2 a, Vector2 b) { return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < 1e-10f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }

		public override bool Equals (object other) {
			return other is Vector2 v && this == v;
		}

		public override int GetHashCode () {
			return x.GetHashCode() ^ y.GetHashCode() << 2;
		}

		public override string ToString () {
			return "(" + x.ToString("0.###") + ", " + y.ToString("0.###") + ")";
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		/// <summary>
		/// t is not clamped here, so t = 2 from (0,0,0) to (1,0,0) gives (2,0,0). Unity's
		/// Vector3.Lerp clamps t to 0..1 and gives (1,0,0).
		/// </summary>
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * t;
		}

		public override bool Equals (object other) {
			return other is Vector3 v && this == v;
		}

		public override int GetHashCode () {
			return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
		}

		public override string ToString () {
			// Prints up to two decimals, so (1.5, 0, 3) prints as "(1.5, 0, 3)". Unity prints one
			// fixed decimal, as "(1.5, 0.0, 3.0)".
			return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(p.x, p.y, p.z);
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		static Quaternion axis (float angle, float x, float y, float z) {
			float half = angle * Mathf.Deg2Rad / 2;
			float s = (float)System.Math.Sin(half);
			return new Quaternion(x * s, y * s, z * s, (float)System.Math.Cos(half));
		}

		// Unity's order: around z, then x, then y.
		public static Quaternion Euler (Vector3 e) {
			return axis(e.y, 0, 1, 0) * axis(e.x, 1, 0, 0) * axis(e.z, 0, 0, 1);
		}

		public static Quaternion Euler (float x, float y, float z) {
			return Euler(new Vector3(x, y, z));
		}

		public Vector3 eulerAngles {
			get {
				double sinX = 2 * (w * x - y * z);
				double ex = System.Math.Abs(sinX) >= 1 ? System.Math.PI / 2 * System.Math.Sign(sinX) : System.Math.Asin(sinX);
				double ey = System.Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double ez = System.Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(wrap(ex), wrap(ey), wrap(ez));
			}
		}

		static float wrap (double radians) {
			float degrees = (float)(radians * Mathf.Rad2Deg) % 360;
			if (degrees < 0) degrees += 360;
			return degrees > 359.999f ? 0 : degrees;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color (float r, float g, float b) : this(r, g, b, 1) {
		}

		public static Color red { get { return new Color(1, 0, 0); } }

		public override string ToString () {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a.ToString("0.##") + ")";
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Matrix4x4 {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 scale;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4 { position = position, rotation = rotation, scale = scale };
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(System.Math.PI / 180);
		public const float Rad2Deg = (float)(180 / System.Math.PI);

		public static float Abs (float f) {
			return System.Math.Abs(f);
		}
	}

	public static class Random {
		internal static System.Random source = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so max itself never comes back. In Unity's float Range, max is
		/// inclusive.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (max - min) * (float)source.NextDouble();
		}

		public static int Range (int min, int max) {
			return max <= min ? min : source.Next(min, max);
		}
	}
}
