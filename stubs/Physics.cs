// Stand-in for the Unity 4 engine's physics (namespace UnityEngine): axis-aligned boxes, a ray
// cast, and the trigger and collision messages sent when two boxes start or stop overlapping.
// Nothing is pushed apart; colliders on layer 5, the UI layer, take no part in contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Boxes()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
		}

		/// <summary>Hits the nearest box in the mask, passing over a box that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			foreach (BoxCollider box in Boxes().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0 && !Overlap(origin, origin, b)))
			{
				float near = 0, far = hitInfo.collider is null ? maxDistance : hitInfo.distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Mathf.Abs(dir[i]) < 1e-6f)
					{
						if (origin[i] < box.min[i] || origin[i] > box.max[i])
							near = far + 1;
						continue;
					}
					float t1 = (box.min[i] - origin[i]) / dir[i], t2 = (box.max[i] - origin[i]) / dir[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return !(hitInfo.collider is null);
		}

		static bool Overlap(Vector3 min, Vector3 max, BoxCollider b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}

		internal static void Contacts()
		{
			List<BoxCollider> boxes = Boxes().Where(b => b.gameObject.layer != 5).ToList();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i].min, boxes[i].max, boxes[j]))
						now.Add(boxes[i].id < boxes[j].id ? (boxes[i], boxes[j]) : (boxes[j], boxes[i]));
			foreach (var pair in now.Where(p => !touching.Contains(p)))
				Touch(pair.Item1, pair.Item2, "Enter");
			// A box that is switched off or destroyed leaves without a message, as in Unity.
			foreach (var pair in touching.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)))
				Touch(pair.Item1, pair.Item2, "Exit");
			touching = now;
		}

		static void Touch(BoxCollider a, BoxCollider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			foreach (var (self, other) in new[] { (a, b), (b, a) })
				foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (mb.live)
						Engine.Send(mb, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? other : (object)new Collision { gameObject = other.gameObject });
		}
	}
}
