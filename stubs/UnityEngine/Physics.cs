// Stand-in for Unity's physics types. There is no physics engine: Physics.Raycast hits nothing, bodies don't
// move; Rigidbody, colliders and PhysicMaterial keep the values the game sets. Collision and trigger callbacks
// reach scripts only when a test or the Player sends them (SendMessage("OnCollisionEnter", new Collision(other))).
using System;

namespace UnityEngine
{
	public enum ForceMode { Impulse = 1, VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// no simulation: an impulse or velocity change is kept as velocity, a force is not integrated
			if (mode == ForceMode.VelocityChange) velocity += force;
			else if (mode == ForceMode.Impulse) velocity += force / (mass > 0f ? mass : 1f);
		}
	}

	public class Collider : Component
	{
		internal bool enabledField = true;
		public bool enabled { get { return enabledField; } set { enabledField = value; } }
	}
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class PhysicMaterial : Object
	{
		public PhysicMaterial() { }
		public float dynamicFriction { get; set; } = 0.6f;
		public float staticFriction { get; set; } = 0.6f;
	}

	public class Collision
	{
		readonly GameObject other;
		/// <summary>Stand-in only: the collision a test or the Player reports, with the other object.</summary>
		public Collision(GameObject other) { this.other = other; }
		public GameObject gameObject { get { return other; } }
		public Transform transform { get { return other.transform; } }
	}

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Collider collider { get; set; }
	}

	public static class Physics
	{
		// no physics world: a ray hits nothing
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
	}
}
