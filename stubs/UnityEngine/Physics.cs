// Stand-in for the Unity engine: colliders, rays, layers and rigid bodies, written from what the game's scripts call.
using System;
using System.Linq;

namespace UnityEngine
{
	// Every collider here is a box: the transform's position and scale around Unity's unit cube, not turned.
	public class Collider : Behaviour
	{
		Vector3 half { get { Vector3 s = transform.localScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 apart = transform.position - other.transform.position, reach = half + other.half;
			return Math.Abs(apart.x) < reach.x && Math.Abs(apart.y) < reach.y && Math.Abs(apart.z) < reach.z;
		}

		// How far along the ray it enters the box; a ray that starts inside does not hit it.
		internal bool Hit(Ray ray, out float distance)
		{
			float[] o = Axes(ray.origin), d = Axes(ray.direction), low = Axes(transform.position - half), high = Axes(transform.position + half);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < low[i] || o[i] > high[i])
						far = float.NegativeInfinity;
					continue;
				}
				float a = (low[i] - o[i]) / d[i], b = (high[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = near;
			return near > 0 && near <= far;
		}

		static float[] Axes(Vector3 v) { return new[] { v.x, v.y, v.z }; }
	}

	public class BoxCollider : Collider
	{
	}

	public static class Physics
	{
		// The nearest enabled collider, in the mask's layers, that the ray enters within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			float nearest = maxDistance;
			foreach (Collider c in Engine.Enabled<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
				if (c.Hit(ray, out float distance) && distance <= nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * distance };
				}
			return hitInfo.collider != null;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "Player", "Enemy" };
		public int value;

		// -1 for a name that is no layer.
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public enum ForceMode { Impulse }

	// Moved by its velocity each frame unless kinematic; no gravity and no collision response.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;

		// An impulse on a body of mass 1 adds itself to the velocity.
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
	}
}
