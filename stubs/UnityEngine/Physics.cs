// Stand-in for the engine's physics, plain: bodies move by their velocity (no gravity, no response), box and circle overlaps send trigger/collision messages, raycasts find the nearest collider.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public bool isKinematic;
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity, centerOfMass;
		public float angularVelocity;
		public float mass = 1;
		public bool isKinematic;
		public Vector2 position { get { return transform.position; } }
		public void AddForce(Vector2 force) { if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime; }
		/// <summary>
		/// Torque is divided by mass here, while Unity divides it by the body's rotational inertia.
		/// </summary>
		public void AddTorque(float torque) { if (!isKinematic) angularVelocity += torque / mass * Time.fixedDeltaTime; }
	}

	public sealed class WheelJoint2D : Component { }

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal abstract Vector3 Extents { get; }
		/// <summary>
		/// Colliders sit at the transform position as axis-aligned boxes, with no rotation and no
		/// center or offset, whereas Unity turns a box collider with its transform.
		/// </summary>
		internal Vector3 Centre { get { return transform.position; } }
	}
	public sealed class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Extents { get { Vector3 s = transform.localScale; return new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), size.z * Math.Abs(s.z)) / 2; } }
	}
	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// Only the x scale sizes the sphere here, and the overlap and raycast tests treat it as a
		/// cube; Unity uses the largest absolute scale axis and a true sphere.
		/// </summary>
		internal override Vector3 Extents { get { return Vector3.one * radius * Math.Abs(transform.localScale.x); } }
	}

	public abstract class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal Vector2 Centre { get { return (Vector2)transform.position; } }
		internal abstract Vector2 Extents { get; }
		internal virtual bool Circle { get { return false; } }
	}
	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Extents { get { Vector3 s = transform.localScale; return new Vector2(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y)) / 2; } }
	}
	public sealed class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float R { get { Vector3 s = transform.localScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override Vector2 Extents { get { return new Vector2(R, R); } }
		internal override bool Circle { get { return true; } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}
	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		static readonly HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float best = maxDistance;
			foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
			{
				float t = Slab(ray.origin, ray.direction, c.Centre, c.Extents, false);
				if (t >= 0 && t <= best) { best = t; hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t }; }
			}
			return hitInfo.collider != null;
		}

		// Distance along dir to the box (or -1); a start inside counts only when inside is allowed.
		internal static float Slab(Vector3 o, Vector3 dir, Vector3 centre, Vector3 ext, bool inside)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float lo = centre[i] - ext[i], hi = centre[i] + ext[i];
				if (Math.Abs(dir[i]) < 1e-7f) { if (o[i] < lo || o[i] > hi) return -1; continue; }
				float t1 = (lo - o[i]) / dir[i], t2 = (hi - o[i]) / dir[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < tmin || tmax < 0) return -1;
			return tmin >= 0 ? tmin : inside ? 0 : -1;
		}

		// One physics step: bodies move, then every pair of enabled colliders on active objects (not within one hierarchy) is compared.
		internal static void Step(float dt)
		{
			// Step moves bodies by velocity alone and nothing stops them on contact, unlike Unity,
			// where a Rigidbody also falls under gravity by default and is pushed apart from what
			// it hits.
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>().Where(r => !r.isKinematic))
			{
				rb.transform.position += rb.velocity * dt;
				if (rb.angularVelocity != Vector3.zero) rb.transform.rotation = Quaternion.Euler(rb.angularVelocity * Mathf.Rad2Deg * dt) * rb.transform.rotation;
			}
			foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>().Where(r => !r.isKinematic))
			{
				rb.transform.position += (Vector3)(rb.velocity * dt);
				if (rb.angularVelocity != 0) rb.transform.rotation = Quaternion.Euler(0, 0, rb.angularVelocity * dt) * rb.transform.rotation;
			}
			var now = new HashSet<(Component, Component)>();
			// Any two enabled colliders on different roots get contact messages here, even with no
			// rigidbody, whereas Unity sends them only when at least one of the pair has a
			// rigidbody, in 3D and in 2D.
			Collider[] c3 = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
			for (int i = 0; i < c3.Length; i++)
				for (int j = i + 1; j < c3.Length; j++)
					if (Apart(c3[i], c3[j]) && Overlap3(c3[i], c3[j])) now.Add((c3[i], c3[j]));
			Collider2D[] c2 = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
			for (int i = 0; i < c2.Length; i++)
				for (int j = i + 1; j < c2.Length; j++)
					if (Apart(c2[i], c2[j]) && Overlap2(c2[i], c2[j])) now.Add((c2[i], c2[j]));
			foreach (var pair in now) Notify(pair, contacts.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in contacts.Where(p => !now.Contains(p)).ToArray())
				if (!pair.Item1.destroyed && !pair.Item2.destroyed) Notify(pair, "Exit");
			contacts.Clear();
			contacts.UnionWith(now);
		}
		static bool Apart(Component a, Component b) { return a.transform.root != b.transform.root; }
		static bool Overlap3(Collider a, Collider b)
		{
			Vector3 d = a.Centre - b.Centre, e = a.Extents + b.Extents;
			return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
		}
		static bool Overlap2(Collider2D a, Collider2D b)
		{
			if (a.Circle && b.Circle) return (a.Centre - b.Centre).magnitude <= ((CircleCollider2D)a).R + ((CircleCollider2D)b).R;
			if (a.Circle || b.Circle)
			{
				var circle = (CircleCollider2D)(a.Circle ? a : b);
				Collider2D box = a.Circle ? b : a;
				Vector2 c = circle.Centre, lo = box.Centre - box.Extents, hi = box.Centre + box.Extents;
				Vector2 nearest = new Vector2(Mathf.Clamp(c.x, lo.x, hi.x), Mathf.Clamp(c.y, lo.y, hi.y));
				return (c - nearest).magnitude <= circle.R;
			}
			Vector2 d = a.Centre - b.Centre, e = a.Extents + b.Extents;
			return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y;
		}
		static void Notify((Component, Component) pair, string phase)
		{
			Component a = pair.Item1, b = pair.Item2;
			bool twoD = a is Collider2D;
			bool trigger = twoD ? ((Collider2D)a).isTrigger || ((Collider2D)b).isTrigger : ((Collider)a).isTrigger || ((Collider)b).isTrigger;
			string msg = (trigger ? "OnTrigger" : "OnCollision") + phase + (twoD ? "2D" : "");
			Deliver(a.gameObject, msg, trigger, b);
			Deliver(b.gameObject, msg, trigger, a);
		}
		static void Deliver(GameObject to, string msg, bool trigger, Component other)
		{
			if (to.destroyed) return;
			object arg = trigger ? other : other is Collider2D c2 ? (object)new Collision2D { collider = c2 } : new Collision { collider = (Collider)other };
			Engine.Send(to, msg, true, arg);
		}
	}

	public static class Physics2D
	{
		// The nearest collider that the segment meets; a start inside a collider counts.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			var hit = new RaycastHit2D();
			float best = float.PositiveInfinity;
			Vector3 dir = direction;
			dir.Normalize();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled))
			{
				float t = c.Circle ? CircleHit(origin, dir, c.Centre, ((CircleCollider2D)c).R)
					: Physics.Slab(new Vector3(origin.x, origin.y, 0), dir, new Vector3(c.Centre.x, c.Centre.y, 0), new Vector3(c.Extents.x, c.Extents.y, 1), true);
				if (t >= 0 && t <= distance && t < best) { best = t; hit = new RaycastHit2D { collider = c, point = origin + (Vector2)dir * t }; }
			}
			return hit;
		}
		static float CircleHit(Vector2 o, Vector2 d, Vector2 c, float r)
		{
			Vector2 m = o - c;
			if (m.magnitude <= r) return 0;
			float b = m.x * d.x + m.y * d.y, q = m.x * m.x + m.y * m.y - r * r;
			float disc = b * b - q;
			if (d == Vector2.zero || disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			return t >= 0 ? t : -1;
		}
	}
}
