// Stand-in for Unity's GameObject: name, tag, layer, active state (OnEnable/OnDisable down the hierarchy),
// components (AddComponent wakes them at once), GetComponent*, Find/FindGameObjectWithTag(s) over live objects,
// SendMessage by method name at any access level.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		internal bool live;          // in the running world (templates from Resources are not)
		internal bool keepOnLoad;    // DontDestroyOnLoad (on the root)
		internal GameObject cloneSource;
		Transform transformField;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			Init(name);
			if (!World.BuildingTemplate) World.Register(this);
			foreach (Type t in components) AddComponent(t);
		}
		GameObject(string name, bool detached) { Init(name); }
		void Init(string name)
		{
			this.name = name;
			transformField = new Transform();
			transformField.gameObjectField = this;
			components.Add(transformField);
		}
		internal static GameObject CreateDetached(string name) { return new GameObject(name, true); }

		public Transform transform { get { return transformField; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformField; t != null; t = t.parent)
					if (!t.gameObject.activeSelfField) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfField) return;
			bool before = activeInHierarchy;
			activeSelfField = value;
			if (!live || destroyed) return;
			bool after = activeInHierarchy;
			if (!before && after) World.WakeTree(this);
			else if (before && !after) World.SleepTree(this);
		}

		// ---- components ----
		public Component AddComponent(Type componentType)
		{
			foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				RequireComponent r = (RequireComponent)a;
				foreach (Type req in new Type[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObjectField = this;
			components.Add(c);
			if (live)
			{
				World.RegisterComponent(c);
				if (activeInHierarchy && c is MonoBehaviour) World.Wake((MonoBehaviour)c);
			}
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return Cast<T>(Collect(typeof(T), false, false)); }

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> all = Collect(type, true, includeInactive);
			return all.Count > 0 ? all[0] : null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T[] GetComponentsInChildren<T>() { return Cast<T>(Collect(typeof(T), true, false)); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(Collect(typeof(T), true, includeInactive)); }

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transformField; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		List<Component> Collect(Type type, bool children, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			CollectInto(found, type, children, includeInactive, true);
			return found;
		}
		void CollectInto(List<Component> found, Type type, bool children, bool includeInactive, bool first)
		{
			if (children && !includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			if (children)
				foreach (Transform child in transformField.children)
					child.gameObject.CollectInto(found, type, true, includeInactive, false);
		}
		static T[] Cast<T>(List<Component> list)
		{
			T[] result = new T[list.Count];
			for (int i = 0; i < list.Count; i++) result[i] = (T)(object)list[i];
			return result;
		}

		// ---- messages ----
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = World.Send(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- finding live objects ----
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string rootName = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in World.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (slash < 0)
				{
					if (go.name == path && (name[0] != '/' || go.transform.parent == null)) return go;
					continue;
				}
				if (go.transform.parent != null || go.name != rootName) continue;
				Transform t = go.transform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			if (slash >= 0 && name[0] != '/')
				foreach (GameObject go in World.LiveObjects())
				{
					if (!go.activeInHierarchy || go.name != rootName) continue;
					Transform t = go.transform.Find(path.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			return null;
		}
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws a UnityException for a tag
		/// not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in World.LiveObjects())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in World.LiveObjects())
				if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
