// Stand-in for the Unity engine: physics. Every collider is an axis-aligned box centred on its
// object; rigidbodies have mass 1, no gravity and no drag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force) => velocity = velocity + force * Physics.step;
		public void AddRelativeForce(Vector3 force) => AddForce(transform.rotation * force);

		/// <summary>Pushes away from the centre, lowered by upwardsModifier, weaker with distance,
		/// nothing past the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			var away = transform.position - (explosionPosition - new Vector3(0, upwardsModifier, 0));
			if (away.magnitude <= explosionRadius)
				AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius));
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		internal const float step = 1f / 60;
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static int boxesVersion = -1;
		static List<BoxCollider> boxes;

		static List<BoxCollider> Boxes()
		{
			if (boxesVersion != Engine.version)
			{
				boxes = Engine.Active().SelectMany(g => g.components.OfType<BoxCollider>()).ToList();
				boxesVersion = Engine.version;
			}
			return boxes;
		}

		/// <summary>Moves the rigidbodies, then sends OnTriggerEnter to both sides of each pair of
		/// colliders that began to overlap.</summary>
		internal static void Step()
		{
			foreach (var body in Engine.Active().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			var boxes = Boxes();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
					{
						now.Add((boxes[i], boxes[j]));
						if (!touching.Contains((boxes[i], boxes[j])))
							entered.Add((boxes[i], boxes[j]));
					}
			touching = now;
			// Any pair of overlapping boxes gets OnTriggerEnter here, whether or not either is a
			// trigger or has a rigidbody; Unity sends it only when a trigger and a rigidbody are
			// in the pair.
			foreach (var (a, b) in entered)
			{
				if (a.gameObject.activeInHierarchy)
					a.gameObject.SendMessage("OnTriggerEnter", b);
				if (b.gameObject.activeInHierarchy)
					b.gameObject.SendMessage("OnTriggerEnter", a);
			}
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			var d = a.transform.position - b.transform.position;
			var s = (a.size + b.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => RaycastAll(origin, direction, maxDistance).Length > 0;

		/// <summary>Nearest first; a collider that the ray starts inside is not hit.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			var dir = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (var box in Boxes())
			{
				var min = box.transform.position - box.size * 0.5f;
				var max = box.transform.position + box.size * 0.5f;
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = origin[axis], d = dir[axis], lo = min[axis], hi = max[axis];
					inside &= o > lo && o < hi;
					if (Math.Abs(d) < 1e-6f)
					{
						if (o < lo || o > hi)
							far = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far)
					hits.Add(new RaycastHit { collider = box, distance = near });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Boxes().Where(box =>
			{
				var c = box.transform.position;
				var h = box.size * 0.5f;
				var nearest = new Vector3(Math.Clamp(position.x, c.x - h.x, c.x + h.x), Math.Clamp(position.y, c.y - h.y, c.y + h.y), Math.Clamp(position.z, c.z - h.z, c.z + h.z));
				return (nearest - position).magnitude <= radius;
			}).ToArray<Collider>();
	}
}
