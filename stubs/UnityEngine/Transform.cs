// A plain stand-in for Unity's Transform: a hierarchy of positions and rotations. World position
// is the parent's world position plus the local one; parents' rotation and scale are not applied.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		internal void attach (Transform p) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				Quaternion turn = rotation;
				attach(value);
				position = world;
				rotation = turn;
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			// Setting position subtracts only the parent's world position, so under a turned or
			// scaled parent the local offset stays in world axes, where Unity expresses it in the
			// parent's own space.
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Transform Find (string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild (string name) {
			return Find(name);
		}

		public bool IsChildOf (Transform other) {
			for (Transform t = this; t != null; t = t.parentTransform) if (t == other) return true;
			return false;
		}

		public void Rotate (Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Translate (float x, float y, float z) {
			position = position + rotation * new Vector3(x, y, z);
		}
	}
}
