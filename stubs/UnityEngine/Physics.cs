// A stand-in for the Unity engine: box colliders, rays and rigidbodies. Nothing is simulated: the
// host sends the contacts.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	/// <summary>A box at the object's position, as large as its localScale.</summary>
	public class Collider : Component
	{
		public bool isTrigger;

		Vector3 Min { get { return transform.position - Half; } }
		Vector3 Max { get { return transform.position + Half; } }
		/// <summary>
		/// The box ignores rotation, unlike Unity, where a box collider turns with its object.
		/// </summary>
		Vector3 Half { get { var s = transform.localScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; } }

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Vector3 min = Min, max = Max;
			return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
		}

		internal bool Intersect(Ray ray, out float distance)
		{
			// Because near starts at 0, a ray whose origin is inside the box hits it at distance
			// 0. Unity raycasts don't detect colliders they start inside.
			float near = 0, far = float.PositiveInfinity;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 min3 = Min, max3 = Max;
			float[] min = { min3.x, min3.y, min3.z }, max = { max3.x, max3.y, max3.z };
			for (int i = 0; i < 3; i++) {
				if (direction[i] == 0) {
					if (origin[i] < min[i] || origin[i] > max[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public class BoxCollider : Collider { }

	public static class Physics
	{
		/// <summary>The nearest collider of an active object on the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (var go in Host.objects) {
				if (!go.activeInHierarchy) { continue; }
				foreach (var component in go.components) {
					if (component is Collider collider && collider.Intersect(ray, out float distance) && distance < hitInfo.distance) {
						hitInfo.collider = collider;
						hitInfo.distance = distance;
					}
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Moves and turns its object at once; a force changes the velocity for one fixed step.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
		public void Sleep() { velocity = Vector3.zero; }
	}
}
