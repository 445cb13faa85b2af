// Stand-in for the Unity engine's 2D physics: bodies moved by gravity, forces and velocity, box
// colliders whose overlaps send the trigger and collision messages, and a raycast. There is no
// contact response. Not Unity's code; written from the scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints2D
	{
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezeRotation = 4
	}

	public sealed class Rigidbody2D : Component
	{
		Vector2 _force;
		public Vector2 velocity { get; set; }
		public float gravityScale { get; set; } = 1;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints2D constraints { get; set; }

		// A force acts over one step, on a mass of 1.
		public void AddForce(Vector2 force) => _force += force;

		internal void Step()
		{
			if (!isKinematic)
				velocity += (new Vector2(0, -9.81f * gravityScale) + _force) * Time.deltaTime;
			_force = Vector2.zero;
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
				velocity = new Vector2(0, velocity.y);
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
				velocity = new Vector2(velocity.x, 0);
			transform.position += (Vector3)(velocity * Time.deltaTime);
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		internal abstract Rect bounds { get; }
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		public Vector2 offset { get; set; }

		internal override Rect bounds => new Rect(transform.position.x + offset.x - size.x / 2, transform.position.y + offset.y - size.y / 2, size.x, size.y);
	}

	public sealed class Collision2D
	{
		public Collider2D collider { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public struct LayerMask
	{
		public int value;
	}

	public static class Physics2D
	{
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		// The nearest enabled collider on a layer of the mask that the ray meets within distance; a
		// zero direction tests the origin alone.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = default;
			float nearest = float.PositiveInfinity;
			direction = direction.normalized;
			foreach (Collider2D c in Colliders())
			{
				Rect r = c.bounds;
				float near = 0, far = distance;
				if ((layerMask & 1 << c.gameObject.layer) != 0
					&& Slab(origin.x, direction.x, r.x, r.x + r.width, ref near, ref far)
					&& Slab(origin.y, direction.y, r.y, r.y + r.height, ref near, ref far) && near < nearest)
				{
					nearest = near;
					hit.collider = c;
				}
			}
			return hit;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			if (direction == 0)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		static List<Collider2D> Colliders() => Host.Components<Collider2D>().FindAll(c => c.enabled);

		// Moves the bodies, then sends Enter, Stay and Exit for the pairs of overlapping colliders of
		// which one has a body: trigger messages where either is a trigger, else collision ones.
		internal static void Step()
		{
			foreach (Rigidbody2D body in Host.Components<Rigidbody2D>())
				body.Step();

			List<Collider2D> colliders = Colliders();
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rect p = a.bounds, q = b.bounds;
					if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>())
						&& p.x <= q.x + q.width && q.x <= p.x + p.width && p.y <= q.y + q.height && q.y <= p.y + p.height)
						touching.Add((a, b));
				}

			HashSet<(Collider2D, Collider2D)> before = contacts;
			contacts = touching;
			foreach ((Collider2D, Collider2D) pair in touching)
				Send(pair, before.Contains(pair) ? "Stay2D" : "Enter2D");
			foreach ((Collider2D, Collider2D) pair in before)
				if (!touching.Contains(pair))
					Send(pair, "Exit2D");
		}

		static void Send((Collider2D a, Collider2D b) pair, string phase)
		{
			bool trigger = pair.a.isTrigger || pair.b.isTrigger;
			Send(pair.a, pair.b, trigger ? "OnTrigger" + phase : "OnCollision" + phase, trigger);
			Send(pair.b, pair.a, trigger ? "OnTrigger" + phase : "OnCollision" + phase, trigger);
		}

		static void Send(Collider2D to, Collider2D other, string message, bool trigger)
		{
			if (to)
				foreach (Component c in to.gameObject.components.ToArray())
					if (c is MonoBehaviour m)
						m.Send(message, trigger ? other : new Collision2D { collider = other });
		}
	}
}
