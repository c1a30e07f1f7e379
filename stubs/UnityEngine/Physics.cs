// Stand-in for UnityEngine.Physics and RaycastHit (plain engine stand-in: raycasts against Box/Sphere colliders, trigger events, no solver).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial struct RaycastHit
	{
		Collider m_Collider;
		Vector3 m_Point;
		Vector3 m_Normal;
		float m_Distance;

		internal RaycastHit(Collider collider, Vector3 point, Vector3 normal, float distance)
		{
			m_Collider = collider;
			m_Point = point;
			m_Normal = normal;
			m_Distance = distance;
		}

		public Collider collider
		{
			get { return m_Collider; }
		}

		public Transform transform
		{
			get { return ReferenceEquals(m_Collider, null) ? null : m_Collider.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return ReferenceEquals(m_Collider, null) ? null : m_Collider.attachedRigidbody; }
		}

		public Vector3 point
		{
			get { return m_Point; }
			set { m_Point = value; }
		}

		public Vector3 normal
		{
			get { return m_Normal; }
			set { m_Normal = value; }
		}

		public float distance
		{
			get { return m_Distance; }
			set { m_Distance = value; }
		}
	}

	public partial class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static HashSet<long> s_Pairs = new HashSet<long>();
		static Dictionary<long, KeyValuePair<Collider, Collider>> s_PairColliders = new Dictionary<long, KeyValuePair<Collider, Collider>>();

		internal static void Reset()
		{
			s_Pairs.Clear();
			s_PairColliders.Clear();
			gravity = new Vector3(0f, -9.81f, 0f);
		}

		static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in EngineHost.AllObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.m_Components)
				{
					T t = c as T;
					if (!ReferenceEquals(t, null) && t.IsAlive())
						list.Add(t);
				}
			}
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			float best = float.MaxValue;
			foreach (Collider c in Live<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float d;
				Vector3 n;
				if (c.RaycastShape(ray, distance, out d, out n) && d < best)
				{
					best = d;
					hitInfo = new RaycastHit(c, ray.GetPoint(d), n, d);
					found = true;
				}
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, distance, layerMask);
		}

		public static bool Raycast(Ray ray, float distance)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity, DefaultRaycastLayers);
		}

		static bool Overlap(Collider a, Collider b)
		{
			SphereCollider sa = a as SphereCollider;
			SphereCollider sb = b as SphereCollider;
			if (!ReferenceEquals(sa, null) && !ReferenceEquals(sb, null))
			{
				float r = sa.WorldRadius() + sb.WorldRadius();
				return (sa.WorldCenter() - sb.WorldCenter()).sqrMagnitude <= r * r;
			}
			if (!ReferenceEquals(sb, null))
			{
				SphereCollider tmp = sb;
				sb = sa;
				sa = tmp;
				Collider c = a;
				a = b;
				b = c;
			}
			// Boxes are compared only by their world min/max corners along the world axes, where
			// Unity tests a rotated box as oriented.
			Vector3 bmin, bmax;
			b.WorldBounds(out bmin, out bmax);
			if (!ReferenceEquals(sa, null))
			{
				Vector3 c = sa.WorldCenter();
				Vector3 closest = Vector3.Min(Vector3.Max(c, bmin), bmax);
				float r = sa.WorldRadius();
				return (closest - c).sqrMagnitude <= r * r;
			}
			Vector3 amin, amax;
			a.WorldBounds(out amin, out amax);
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		static void Notify(Collider self, Collider other, string message)
		{
			if (!self.IsAlive() || !self.gameObject.activeInHierarchy)
				return;
			// Messages go only to scripts on the collider's own GameObject; Unity also sends
			// trigger messages to the GameObject of the attached Rigidbody.
			foreach (Component c in self.gameObject.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (ReferenceEquals(mb, null) || !mb.IsAlive())
					continue;
				MethodInfo m = Messages.FindMethod(mb.GetType(), message, other, true);
				if (m != null)
					Messages.Invoke(mb, m, other);
			}
		}

		internal static void Simulate(float deltaTime)
		{
			// Bodies only gain gravity, lose speed to drag and move; no collider stops or pushes
			// them as Unity's solver would, and no OnCollision messages are ever sent.
			foreach (Rigidbody rb in Live<Rigidbody>())
			{
				if (rb.isKinematic)
					continue;
				if (rb.useGravity)
					rb.velocity += gravity * deltaTime;
				rb.velocity *= Math.Max(0f, 1f - rb.drag * deltaTime);
				if (rb.velocity.sqrMagnitude > 0f)
					rb.transform.position += rb.velocity * deltaTime;
			}

			List<Collider> colliders = Live<Collider>();
			colliders.RemoveAll(c => !c.enabled);
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					// A pair counts as soon as either collider is a trigger, with no Rigidbody
					// needed; Unity sends trigger messages only when at least one of the two has a
					// Rigidbody.
					if (!a.isTrigger && !b.isTrigger)
						continue;
					if (ReferenceEquals(a.gameObject, b.gameObject) || !Overlap(a, b))
						continue;
					long key = Key(a, b);
					now.Add(key);
					if (!s_Pairs.Contains(key))
					{
						entered.Add(new KeyValuePair<Collider, Collider>(a, b));
						s_PairColliders[key] = new KeyValuePair<Collider, Collider>(a, b);
					}
				}
			}
			List<KeyValuePair<Collider, Collider>> exited = new List<KeyValuePair<Collider, Collider>>();
			foreach (long key in s_Pairs)
			{
				if (now.Contains(key))
					continue;
				KeyValuePair<Collider, Collider> p = s_PairColliders[key];
				s_PairColliders.Remove(key);
				if (p.Key.IsLive() && p.Value.IsLive())
					exited.Add(p);
			}
			s_Pairs = now;
			// Only OnTriggerEnter and OnTriggerExit are sent; Unity also sends OnTriggerStay for
			// every step in which the pair keeps overlapping.
			foreach (KeyValuePair<Collider, Collider> p in entered)
			{
				Notify(p.Key, p.Value, "OnTriggerEnter");
				Notify(p.Value, p.Key, "OnTriggerEnter");
			}
			foreach (KeyValuePair<Collider, Collider> p in exited)
			{
				Notify(p.Key, p.Value, "OnTriggerExit");
				Notify(p.Value, p.Key, "OnTriggerExit");
			}
		}

		static long Key(Collider a, Collider b)
		{
			long x = a.GetInstanceID();
			long y = b.GetInstanceID();
			return x < y ? (x << 32) | (uint)y : (y << 32) | (uint)x;
		}
	}
}
