// Stand-in for the Unity engine: box colliders, rigidbodies and OnCollisionEnter when two boxes start to overlap.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal Vector3 min, max;
		Vector3 measuredCenter, measuredSize;
		int measured = -1;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentT)
				{
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		// The world box that holds the rotated, scaled box; measured again only after a transform above it or the box changed.
		internal bool Measure(out Rigidbody body)
		{
			body = null;
			int stamp = 0;
			for (Transform t = transform; (object)t != null; t = t.parentT)
			{
				GameObject g = t.gameObject;
				if (!g.active || g.prefab) return false;
				if ((object)body == null) body = g.GetComponent<Rigidbody>();
				if (t.stamp > stamp) stamp = t.stamp;
			}
			if (stamp <= measured && center == measuredCenter && size == measuredSize) return true;
			measured = Transform.clock;
			measuredCenter = center;
			measuredSize = size;
			Vector3 c = center, e = size * 0.5f;
			Quaternion r = Quaternion.identity;
			for (Transform t = transform; (object)t != null; t = t.parentT)
			{
				c = t.localPosition + t.localRotation * Vector3.Scale(t.localScale, c);
				e = Vector3.Scale(t.localScale, e);
				r = t.localRotation * r;
			}
			Vector3 ax = r * new Vector3(e.x, 0, 0), ay = r * new Vector3(0, e.y, 0), az = r * new Vector3(0, 0, e.z);
			Vector3 h = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
			min = c - h;
			max = c + h;
			return true;
		}

		/// <summary>
		/// Boxes collide here when their world-aligned bounds overlap, so rotated boxes can touch
		/// sooner than in Unity, which tests the oriented shapes.
		/// </summary>
		internal bool Overlaps(Collider o)
		{
			return min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
		}
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		/// <summary>
		/// Velocity and angularVelocity are only stored; nothing here moves the body, unlike
		/// Unity's physics.
		/// </summary>
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	// Pairs where one collider has a Rigidbody in its parents; colliders on layer 5 (UI) take no part.
	static class Physics
	{
		static HashSet<long> touching = new HashSet<long>();

		internal static void Reset() { touching.Clear(); }

		internal static void Step()
		{
			Engine.colliders.RemoveAll(c => c.destroyed);
			List<Collider> live = new List<Collider>(), bodies = new List<Collider>();
			List<Rigidbody> owners = new List<Rigidbody>();
			Rigidbody r;
			foreach (Collider c in Engine.colliders)
				if (c.enabled && c.gameObject.layer != 5 && c.Measure(out r))
				{
					live.Add(c);
					owners.Add(r);
					if ((object)r != null) bodies.Add(c);
				}
			HashSet<long> now = new HashSet<long>();
			List<Collider> hits = new List<Collider>();
			foreach (Collider a in bodies)
			{
				Rigidbody ra = a.attachedRigidbody;
				for (int i = 0; i < live.Count; i++)
				{
					Collider b = live[i];
					if ((object)a.gameObject == b.gameObject || (object)ra == owners[i] || !a.Overlaps(b)) continue;
					long key = a.id < b.id ? (long)a.id << 32 | (uint)b.id : (long)b.id << 32 | (uint)a.id;
					if (now.Add(key) && !touching.Contains(key))
					{
						hits.Add(a);
						hits.Add(b);
					}
				}
			}
			touching = now;
			for (int i = 0; i < hits.Count; i += 2)
			{
				Hit(hits[i], hits[i + 1]);
				Hit(hits[i + 1], hits[i]);
			}
		}

		static void Hit(Collider self, Collider other)
		{
			// The one contact point is the mean of both boxes' bound centres, not a point on their
			// surfaces as Unity reports.
			Collision c = new Collision { collider = other, contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other, point = (self.min + self.max + other.min + other.max) * 0.25f } } };
			self.gameObject.Send("OnCollisionEnter", c, true);
			Rigidbody r = self.attachedRigidbody;
			if (r != null && (object)r.gameObject != self.gameObject) r.gameObject.Send("OnCollisionEnter", c, true);
		}
	}
}
