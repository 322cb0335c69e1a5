// Engine stand-in (UnityEngine): plain physics and cameras; contacts are not simulated, the host delivers them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			// Only logs, and velocity stays unchanged, unlike Unity, which pushes the body away
			// from the explosion.
			Debug.Log("explosion force " + explosionForce + " on " + name + " from " + explosionPosition);
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }
	public class BoxCollider2D : Behaviour { }

	public class Collision
	{
		public readonly Collider collider;

		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object whose box (position plus or minus half its scale, at least one unit) the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Host.objects)
			{
				Collider c = go.GetComponent<Collider>();
				if (!c || !c.enabled || !go.activeInHierarchy)
				{
					continue;
				}
				Vector3 p = go.transform.position, s = go.transform.localScale;
				float near = 0, far = maxDistance;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] centre = { p.x, p.y, p.z }, half = { Math.Max(Math.Abs(s.x) / 2, 0.5f), Math.Max(Math.Abs(s.y) / 2, 0.5f), Math.Max(Math.Abs(s.z) / 2, 0.5f) };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float lo = centre[i] - half[i], hi = centre[i] + half[i];
					if (d[i] == 0)
					{
						if (o[i] < lo || o[i] > hi)
						{
							far = -1;
						}
						continue;
					}
					float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
					// When the origin lies inside a box, near stays 0 and that collider is hit at
					// distance 0, whereas Unity's Raycast ignores colliders the ray starts in.
					// Distances here count multiples of the direction's length, not world units,
					// unless the direction has length one.
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
				{
					hit = new RaycastHit { collider = c, distance = near };
				}
			}
			return hit.collider != null;
		}
	}

	public static class LayerMask
	{
		public static readonly List<string> layerNames = new List<string> { "Default" };

		public static int NameToLayer(string layerName)
		{
			return layerNames.IndexOf(layerName);
		}
	}

	// Plain: an orthographic camera looking along +z, one unit a pixel, the screen's centre on the camera's position.
	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && c && c.enabled && go.activeInHierarchy)
					{
						return c;
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, d.z);
		}

		public void Render()
		{
			Debug.Log("render " + name);
		}
	}
}
