// Stand-in for the Unity engine, written for this project: axis-aligned box colliders, raycasts,
// trigger messages, a Rigidbody that keeps what it is given, and layer masks.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return Box(transform, center, size); } }

		// The world axis-aligned box around a local box (centre, size) of the transform.
		internal static Bounds Box(Transform t, Vector3 center, Vector3 size)
		{
			t.World(out Vector3 p, out Quaternion r, out Vector3 s);
			Vector3 e = Vector3.Scale(s, size) * 0.5f;
			Vector3 ext = Abs(r * Vector3.right) * Mathf.Abs(e.x) + Abs(r * Vector3.up) * Mathf.Abs(e.y) + Abs(r * Vector3.forward) * Mathf.Abs(e.z);
			return new Bounds(p + r * Vector3.Scale(s, center), ext * 2f);
		}
		static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	public class PhysicMaterial : Object { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public readonly List<Vector3> forces = new List<Vector3>();
		/// <summary>
		/// Only appends the force to the forces list and never changes velocity; in Unity, AddForce
		/// accelerates a non-kinematic body in the physics simulation.
		/// </summary>
		public void AddForce(Vector3 force) { forces.Add(force); }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { Rigidbody r = collider.attachedRigidbody; return r != null ? r.transform : collider.transform; } }
	}

	public struct LayerMask
	{
		int mask;
		public int value { get { return mask; } set { mask = value; } }
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int v) { return new LayerMask { mask = v }; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>(Pairs.Instance);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(Pairs.Instance);

		// Pairs compare by reference: Object's == treats every destroyed object as null.
		sealed class Pairs : IEqualityComparer<(Collider, Collider)>
		{
			internal static readonly Pairs Instance = new Pairs();
			public bool Equals((Collider, Collider) a, (Collider, Collider) b) { return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2); }
			public int GetHashCode((Collider, Collider) p) { return p.Item1.GetInstanceID() * 31 + p.Item2.GetInstanceID(); }
		}

		internal static void Clear() { ignored.Clear(); touching.Clear(); }

		static List<Collider> Active()
		{
			var list = new List<Collider>();
			foreach (Collider c in Engine.colliders)
				if (c.enabled && c.go.Live) list.Add(c);
			return list;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = float.PositiveInfinity;
			foreach (Collider c in Engine.colliders)
			{
				if ((layerMask & (1 << c.go.layer)) == 0 || !c.enabled || !c.go.Live) continue;
				// The ray is tested against the world axis-aligned bounds, so a rotated
				// BoxCollider is hit on its enclosing box; Unity tests the oriented box itself.
				float t = Enter(c.bounds, origin, d);
				if (t > 0f && t <= maxDistance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
				}
			}
			return hitInfo.collider != null;
		}

		// Distance along the ray to where it enters the box; not positive when it starts inside or misses.
		static float Enter(Bounds b, Vector3 o, Vector3 d)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			Vector3 min = b.min, max = b.max;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return -1f;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tmin = Mathf.Max(tmin, t1);
				tmax = Mathf.Min(tmax, t2);
			}
			return tmin <= tmax ? tmin : -1f;
		}

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		internal static void StepTriggers()
		{
			List<Collider> cs = Active();
			var live = new HashSet<object>(cs, ReferenceEqualityComparer.Instance);
			var now = new HashSet<(Collider, Collider)>(Pairs.Instance);
			Bounds[] box = cs.Select(c => c.bounds).ToArray();
			Rigidbody[] body = cs.Select(c => c.attachedRigidbody).ToArray();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					// Every overlapping pair with a trigger is reported, with or without a
					// Rigidbody; Unity sends trigger messages only when at least one of the two
					// colliders has a Rigidbody.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (ReferenceEquals(a.go, b.go) || (body[i] != null && ReferenceEquals(body[i], body[j]))) continue;
					if (box[i].Intersects(box[j]) && !ignored.Contains((a, b))) now.Add((a, b));
				}
			foreach (var p in now)
				Send(p, touching.Contains(p) || touching.Contains((p.Item2, p.Item1)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching)
				if (!now.Contains(p) && !now.Contains((p.Item2, p.Item1)) && live.Contains(p.Item1) && live.Contains(p.Item2)
					&& p.Item1.go.Live && p.Item2.go.Live && p.Item1.enabled && p.Item2.enabled)
					Send(p, "OnTriggerExit");
			touching = now;
		}

		static void Send((Collider, Collider) p, string message)
		{
			Deliver(p.Item1, p.Item2, message);
			Deliver(p.Item2, p.Item1, message);
		}

		static void Deliver(Collider self, Collider other, string message)
		{
			if (self.destroyed || !self.go.Live) return;
			var targets = new List<GameObject> { self.go };
			Rigidbody r = self.attachedRigidbody;
			if (r != null && r.go != self.go) targets.Add(r.go);
			foreach (GameObject g in targets)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && Engine.Method(c.GetType(), message) != null) Engine.Call(c, message, other);
		}
	}
}
