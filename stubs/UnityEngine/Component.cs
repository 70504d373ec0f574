// Stand-in for Unity's Component and Behaviour: a part of a GameObject; Behaviour adds `enabled`
// (OnEnable/OnDisable on change while its GameObject is active).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectField;

		public GameObject gameObject { get { return gameObjectField; } }
		public Transform transform { get { return gameObjectField == null ? null : gameObjectField.transform; } }
		public override string name
		{
			get { return gameObjectField == null ? base.name : gameObjectField.name; }
			set { if (gameObjectField == null) base.name = value; else gameObjectField.name = value; }
		}
		public string tag { get { return gameObjectField.tag; } }
		/// <summary>
		/// Compares the strings only; Unity also reports an error when the tag is not defined in
		/// the project.
		/// </summary>
		public bool CompareTag(string tag) { return gameObjectField.tag == tag; }

		public Component GetComponent(Type type) { return gameObjectField.GetComponent(type); }
		public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObjectField.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObjectField.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObjectField.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectField.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value) { gameObjectField.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (value == enabledField) return;
				enabledField = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb == null || gameObjectField == null || !gameObjectField.live || destroyed || !mb.awoken || !gameObjectField.activeInHierarchy) return;
				World.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
