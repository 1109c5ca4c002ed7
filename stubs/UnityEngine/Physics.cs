// Stand-in for the Unity engine (its 4.x API): a plain physics of axis-aligned boxes and the camera.
// It is not Unity's physics; it only gives the game's scripts the contacts, rays and forces they use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 velocity;
		public bool isKinematic, useGravity = true;
		internal Vector3 force;

		public void AddForce(Vector3 f) => force += f;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

		/// <summary>Taken as a plain force: bodies here do not turn.</summary>
		public void AddForceAtPosition(Vector3 f, Vector3 position) => AddForce(f);
	}

	/// <summary>Every collider is an axis-aligned box: center and size, scaled by the transform.</summary>
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center, size = Vector3.one;

		/// <summary>The nearest Rigidbody up the parents.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody) return t.rigidbody;
				return null;
			}
		}

		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 half = Vector3.Scale(size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))) / 2;
			Vector3 c = transform.TransformPoint(center);
			min = c - half;
			max = c + half;
		}

		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Box(out Vector3 min, out Vector3 max);
			return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
		}
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		/// <summary>
		/// Only the other collider is carried here; Unity's Collision also gives contact points,
		/// relative velocity and the other rigidbody.
		/// </summary>
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => Engine.objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		/// <summary>One fixed step: forces and drag, then push-outs, then the contact messages.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()))
			{
				if (!body.isKinematic)
				{
					body.velocity += ((body.useGravity ? gravity : Vector3.zero) + body.force / body.mass) * dt;
					body.velocity *= Mathf.Clamp01(1 - body.drag * dt);
					body.transform.position += body.velocity * dt;
				}
				body.force = Vector3.zero;
			}
			List<Collider> all = Colliders();
			Dictionary<Collider, Rigidbody> bodyOf = all.ToDictionary(c => c, c => c.attachedRigidbody);
			var messages = new List<(Collider, string, object)>();
			var nowContacts = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all.Where(c => !c.isTrigger))
			{
				Rigidbody body = bodyOf[a];
				if (body == null || body.isKinematic) continue;
				foreach (Collider b in all.Where(c => !c.isTrigger && bodyOf[c] != body))
				{
					if (!PushOut(a, b, body)) continue;
					nowContacts.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					// Only OnCollisionEnter is ever sent here; Unity also sends OnCollisionStay
					// while the contact lasts and OnCollisionExit when it ends.
					messages.Add((a, "OnCollisionEnter", new Collision { collider = b }));
					messages.Add((b, "OnCollisionEnter", new Collision { collider = a }));
				}
			}
			contacts = nowContacts;
			var nowTouching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.id > b.id) (a, b) = (b, a);
					Rigidbody ra = bodyOf[a], rb = bodyOf[b];
					if ((!a.isTrigger && !b.isTrigger) || (ra == null && rb == null) || (ra != null && ra == rb) || !Overlap(a, b)) continue;
					nowTouching.Add((a, b));
					string name = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					messages.Add((a, name, b));
					messages.Add((b, name, a));
				}
			foreach ((Collider a, Collider b) in touching.Where(p => !nowTouching.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)))
			{
				messages.Add((a, "OnTriggerExit", b));
				messages.Add((b, "OnTriggerExit", a));
			}
			touching = nowTouching;
			foreach ((Collider c, string name, object arg) in messages)
			{
				Engine.Send(c.gameObject, name, arg);
				Rigidbody body = c.attachedRigidbody;
				if (body != null && body.gameObject != c.gameObject) Engine.Send(body.gameObject, name, arg);
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			a.Box(out Vector3 amin, out Vector3 amax);
			b.Box(out Vector3 bmin, out Vector3 bmax);
			return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y && amin.z < bmax.z && amax.z > bmin.z;
		}

		/// <summary>Moves the body out of b along the shallowest axis and takes away its velocity into b.</summary>
		static bool PushOut(Collider a, Collider b, Rigidbody body)
		{
			if (!Overlap(a, b)) return false;
			a.Box(out Vector3 amin, out Vector3 amax);
			b.Box(out Vector3 bmin, out Vector3 bmax);
			int axis = 0;
			float depth = float.MaxValue, dir = 0;
			for (int k = 0; k < 3; k++)
			{
				float d = Math.Min(amax[k], bmax[k]) - Math.Max(amin[k], bmin[k]);
				if (d >= depth) continue;
				depth = d;
				axis = k;
				dir = amin[k] + amax[k] < bmin[k] + bmax[k] ? -1 : 1;
			}
			Vector3 move = Vector3.zero, v = body.velocity;
			move[axis] = dir * depth;
			body.transform.position += move;
			if (v[axis] * dir < 0) v[axis] = 0;
			body.velocity = v;
			return true;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

		/// <summary>The nearest box hit, leaving out a box the ray starts inside.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			// No layer mask is applied here, while Unity's default leaves out the Ignore Raycast
			// layer, so colliders on that layer are hit too.
			foreach (Collider c in Colliders())
			{
				c.Box(out Vector3 min, out Vector3 max);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int k = 0; k < 3; k++)
				{
					if (Math.Abs(direction[k]) < 1e-9f)
					{
						if (origin[k] < min[k] || origin[k] > max[k]) far = -1;
						continue;
					}
					float t1 = (min[k] - origin[k]) / direction[k], t2 = (max[k] - origin[k]) / direction[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near < 0 || near > far || near > maxDistance || near >= hit.distance) continue;
				hit = new RaycastHit { collider = c, distance = near, point = origin + direction * near };
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
			Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0
				&& Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius).ToArray();
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>For the host: the image the last frame ended with, after the image effects.</summary>
		public RenderTexture lastFrame;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float TanHalf => Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		float Aspect => (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, transform.rotation * new Vector3(
			(2 * p.x / Screen.width - 1) * TanHalf * Aspect, (2 * p.y / Screen.height - 1) * TanHalf, 1));

		/// <summary>Pixels from the bottom left; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}

		internal bool Sees(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return s.z > 0 && s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height;
		}
	}
}
