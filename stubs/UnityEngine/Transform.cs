// Stand-in for Unity's Transform: parent and children, Find/FindChild by path, GetChild, childCount.
// Composed through the parents as in the engine: position = the parent's TransformPoint of localPosition (its
// position, rotation and scale), rotation = the parent's rotation * localRotation; their setters the inverse.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentField;
		Vector3 localPos = Vector3.zero;
		Quaternion rot = Quaternion.identity;
		Vector3 scale = Vector3.one;

		public Transform parent
		{
			get { return parentField; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, parentField)) return;
			GameObject go = gameObjectField;
			bool wasActive = go.activeInHierarchy;
			Vector3 world = position;
			Quaternion worldRot = rotation;
			if (parentField != null) parentField.children.Remove(this);
			parentField = p;
			if (p != null) p.children.Add(this);
			// Only position and rotation are restored here, and localScale is left as it was,
			// unlike Unity, which also adjusts the local scale so the world scale stays the same.
			if (worldPositionStays) { position = world; rotation = worldRot; }
			if (!go.live || go.destroyed) return;
			bool nowActive = go.activeInHierarchy;
			if (!wasActive && nowActive) World.WakeTree(go);
			else if (wasActive && !nowActive) World.SleepTree(go);
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 position
		{
			get { return parentField == null ? localPos : parentField.TransformPoint(localPos); }
			set { localPos = parentField == null ? value : parentField.InverseTransformPoint(value); }
		}
		public Quaternion localRotation { get { return rot; } set { rot = value; } }
		public Quaternion rotation
		{
			get { return parentField == null ? rot : parentField.rotation * rot; }
			set { rot = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}
		public Vector3 localEulerAngles { get { return rot.eulerAngles; } set { rot = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentField != null) t = t.parentField;
				return t;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.gameObjectField.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) rot = rot * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
		}
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPos + rot * Vector3.Scale(scale, p);
			return parentField == null ? local : parentField.TransformPoint(local);
		}
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rot) * ((parentField == null ? p : parentField.InverseTransformPoint(p)) - localPos);
			return new Vector3(scale.x == 0 ? 0 : v.x / scale.x, scale.y == 0 ? 0 : v.y / scale.y, scale.z == 0 ? 0 : v.z / scale.z);
		}
	}

	/// <summary>
	/// Only Self is defined in this stub, unlike Unity, which also has World = 0; default(Space) or
	/// a cast 0 still takes the world-space branches of Translate and Rotate.
	/// </summary>
	public enum Space { Self = 1 }
}
