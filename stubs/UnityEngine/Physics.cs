// Stands in for the Unity engine: vectors, rays and the ray cast, each collider a sphere of radius 0.5.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public Vector3 normalized => new Vector3(x / Length, y / Length, z / Length);
		float Length => MathF.Sqrt(Dot(this, this));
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
		public Transform transform;
	}

	public static class Physics
	{
		const float Radius = 0.5f;

		/// <summary>The nearest enabled collider on a layer in the mask whose surface the ray meets within
		/// maxDistance; a collider that holds the ray's origin is skipped.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			float nearest = maxDistance;
			foreach (Collider collider in Engine.Objects.SelectMany(o => o.components.OfType<Collider>()))
			{
				Vector3 toCentre = collider.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float aside = Vector3.Dot(toCentre, toCentre) - along * along;
				if (!collider.enabled || (layerMask & (1 << collider.gameObject.layer)) == 0
					|| Vector3.Dot(toCentre, toCentre) <= Radius * Radius || aside > Radius * Radius)
					continue;
				float distance = along - MathF.Sqrt(Radius * Radius - aside);
				if (distance >= 0 && distance <= nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { collider = collider, transform = collider.transform };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
