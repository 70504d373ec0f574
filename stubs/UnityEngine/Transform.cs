// Stand-in for Unity's Transform: parent and children, Find/FindChild by path, GetChild, childCount.
// position = parent's position + localPosition; rotation and scale are kept as set, not composed
// (nothing is drawn, so rotation == localRotation).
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
			if (parentField != null) parentField.children.Remove(this);
			parentField = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
			if (!go.live || go.destroyed) return;
			bool nowActive = go.activeInHierarchy;
			if (!wasActive && nowActive) World.WakeTree(go);
			else if (wasActive && !nowActive) World.SleepTree(go);
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 position
		{
			get { return parentField == null ? localPos : parentField.position + localPos; }
			set { localPos = parentField == null ? value : value - parentField.position; }
		}
		public Quaternion localRotation { get { return rot; } set { rot = value; } }
		public Quaternion rotation { get { return rot; } set { rot = value; } }
		public Vector3 localEulerAngles { get { return rot.eulerAngles; } set { rot = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rot.eulerAngles; } set { rot = Quaternion.Euler(value); } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 forward { get { return rot * Vector3.forward; } set { rot = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rot * Vector3.up; } set { rot = Quaternion.FromToRotation(Vector3.up, value); } }
		public Vector3 right { get { return rot * Vector3.right; } set { rot = Quaternion.FromToRotation(Vector3.right, value); } }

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
			position += relativeTo == Space.Self ? rot * translation : translation;
		}
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			rot = relativeTo == Space.Self ? rot * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rot;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rot = Quaternion.LookRotation(d);
		}
		public Vector3 TransformPoint(Vector3 p) { return position + rot * Vector3.Scale(scale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rot) * (p - position);
			return new Vector3(scale.x == 0 ? 0 : v.x / scale.x, scale.y == 0 ? 0 : v.y / scale.y, scale.z == 0 ? 0 : v.z / scale.z);
		}
	}

	public enum Space { Self = 1 }
}
