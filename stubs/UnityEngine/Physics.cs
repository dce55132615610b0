// Stand-in for the Unity engine (UnityEngine): plain physics. Each step, active colliders whose
// boxes overlap give OnTriggerEnter/Stay/Exit (either side a trigger) or OnCollisionEnter;
// Physics.Raycast tests a ray against the same boxes. NavMeshAgent walks straight to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
		public bool Contains(Vector3 p)
		{
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}
		/// Slab test: the distance along the ray to the box, or false when it misses.
		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = 0f, far = float.MaxValue;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Mathf.Abs(d) < 1e-7f)
				{
					if (o < min[i] || o > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public partial class Collider : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public bool isTrigger;
		public Vector3 center;
		protected virtual Vector3 LocalSize { get { return Vector3.one; } }
		/// The world box that holds the turned box: each of its axes turned, their sizes summed.
		public Bounds bounds
		{
			get
			{
				Vector3 size = Vector3.Scale(LocalSize, transform.lossyScale), world = Vector3.zero;
				Quaternion r = transform.rotation;
				foreach (Vector3 a in new[] { r * new Vector3(size.x, 0, 0), r * new Vector3(0, size.y, 0), r * new Vector3(0, 0, size.z) })
					world += new Vector3(Mathf.Abs(a.x), Mathf.Abs(a.y), Mathf.Abs(a.z));
				return new Bounds(transform.TransformPoint(center), world);
			}
		}
	}
	public partial class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		protected override Vector3 LocalSize { get { return size; } }
	}

	public partial class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public partial struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}
	public partial class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public partial struct Ray
	{
		public Vector3 origin;
		Vector3 dir;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}
	public partial struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}
	public partial struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public static partial class Physics
	{
		public const int DefaultRaycastLayers = -5;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Collider[] Active()
		{
			return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())
				.Where(c => c.enabled && !c.destroyed).ToArray();
		}

		internal static void Simulate()
		{
			foreach (NavMeshAgent a in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<NavMeshAgent>()).ToArray())
				a.Walk();
			// Bodies here move only by their velocity: there is no gravity, drag or push-back from
			// other colliders, unlike Unity, where a non-kinematic Rigidbody falls under gravity
			// by default and is kept out of other colliders.
			foreach (Rigidbody r in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
				if (!r.isKinematic) r.transform.position += r.velocity * Time.fixedDeltaTime;
			Collider[] all = Active();
			Bounds[] boxes = all.Select(c => c.bounds).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].gameObject != all[j].gameObject && boxes[i].Intersects(boxes[j]))
						now.Add((all[i], all[j]));
			foreach ((Collider a, Collider b) in now)
			{
				if (a.destroyed || b.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
				// Messages go out whether or not either side has a Rigidbody, unlike Unity, which
				// needs one on a side before it sends trigger or collision messages; and only
				// OnCollisionEnter is ever sent, never OnCollisionStay or OnCollisionExit as Unity
				// sends.
				bool trigger = a.isTrigger || b.isTrigger;
				bool entered = !touching.Contains((a, b));
				if (trigger)
				{
					Send(a.gameObject, entered ? "OnTriggerEnter" : "OnTriggerStay", b);
					if (!b.destroyed && b.gameObject.activeInHierarchy && !a.destroyed)
						Send(b.gameObject, entered ? "OnTriggerEnter" : "OnTriggerStay", a);
				}
				else if (entered)
				{
					Vector3 point = (a.bounds.center + b.bounds.center) * 0.5f;
					Send(a.gameObject, "OnCollisionEnter", Hit(b, a, point));
					if (!b.destroyed && !a.destroyed) Send(b.gameObject, "OnCollisionEnter", Hit(a, b, point));
				}
			}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
				{
					if (!a.destroyed && a.gameObject.activeInHierarchy) Send(a.gameObject, "OnTriggerExit", b);
					if (!b.destroyed && b.gameObject.activeInHierarchy) Send(b.gameObject, "OnTriggerExit", a);
				}
			touching = now;
		}

		static Collision Hit(Collider other, Collider self, Vector3 point)
		{
			return new Collision
			{
				collider = other,
				contacts = new[] { new ContactPoint { point = point, normal = (self.bounds.center - other.bounds.center).normalized, thisCollider = self, otherCollider = other } }
			};
		}

		static void Send(GameObject g, string message, object arg)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
				if (m.awoken && m.enabled && !m.destroyed) m.Receive(message, arg);
		}

		/// <summary>
		/// The layerMask argument is never read, so every active collider can be hit, unlike Unity,
		/// which skips colliders whose layer is not in the mask.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (Collider c in Active())
			{
				float d;
				// As in Unity, a collider the ray starts inside is not hit.
				if (!c.bounds.Contains(ray.origin) && c.bounds.IntersectRay(ray, out d) && d <= best)
				{
					best = d;
					found = true;
					// The hit normal always points back along the ray, unlike Unity, which gives
					// the normal of the surface that was struck.
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
				}
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}
	}

	/// Walks its transform straight towards its destination at its speed. No more.
	public partial class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public bool updateRotation = true, updatePosition = true;
		/// <summary>
		/// Never read: the agent walks straight over any ground, unlike Unity, where the mask
		/// limits the areas the agent may walk on.
		/// </summary>
		public int walkableMask = -1;
		Vector3 target;
		bool hasPath, stopped;
		/// As in Unity 4, a new destination also resumes a stopped agent.
		public bool SetDestination(Vector3 target) { this.target = target; hasPath = true; stopped = false; return true; }
		public void Stop() { stopped = true; }
		public void ResetPath() { hasPath = false; }
		public Vector3 velocity { get; private set; }
		static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }

		internal void Walk()
		{
			velocity = Vector3.zero;
			if (!enabled || !hasPath || stopped) return;
			Vector3 to = Flat(target) - Flat(transform.position);
			if (to.magnitude <= Mathf.Max(stoppingDistance, 0.001f)) return;
			Vector3 step = Vector3.ClampMagnitude(to, speed * Time.fixedDeltaTime * Time.timeScale);
			velocity = step / Time.deltaTime;
			if (updatePosition) transform.position += step;
			if (updateRotation) transform.rotation = Quaternion.LookRotation(to);
		}
	}
}
