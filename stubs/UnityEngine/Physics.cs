// Stand-in for Unity's physics types. There is no physics engine: Physics.Raycast hits the nearest enabled
// collider on an active object that the ray crosses, each collider a box of its object's scale around its
// position; bodies don't move; Rigidbody, colliders and PhysicMaterial keep the values the game sets. Collision
// and trigger callbacks reach scripts only when a test or the Player sends them
// (SendMessage("OnCollisionEnter", new Collision(other))).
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
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				float distance;
				if (c.enabled && Crosses(ray, c.transform.position, c.transform.localScale, out distance) && distance < nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * distance };
				}
			}
			return hitInfo.collider != null;
		}

		// where the ray enters the box of the given size around center, if it crosses it (the slab test)
		static bool Crosses(Ray ray, Vector3 center, Vector3 size, out float distance)
		{
			float[] from = { ray.origin.x - center.x, ray.origin.y - center.y, ray.origin.z - center.z };
			float[] dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] half = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
			float near = 0f, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (dir[i] == 0f)
				{
					if (Math.Abs(from[i]) > half[i]) far = -1f;
					continue;
				}
				float t1 = (-half[i] - from[i]) / dir[i], t2 = (half[i] - from[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}
}
