// Stand-in for UnityEngine.Collider, BoxCollider, SphereCollider and Rigidbody (plain engine stand-in; shapes for raycasts and triggers).
using System;

namespace UnityEngine
{
	public partial class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// Looks only on this collider's own object; Unity also finds a Rigidbody on any parent
		/// object, so a compound collider under a parent body gives null here.
		/// </summary>
		public Rigidbody attachedRigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		internal bool IsLive()
		{
			return IsAlive() && enabled && m_GameObject.activeInHierarchy;
		}

		internal virtual void WorldBounds(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}

		internal virtual bool RaycastShape(Ray ray, float maxDistance, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			return false;
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			Vector3 n;
			if (!IsLive() || !RaycastShape(ray, distance, out d, out n))
				return false;
			hitInfo = new RaycastHit(this, ray.GetPoint(d), n, d);
			return true;
		}

		internal static bool RayBox(Transform t, Vector3 center, Vector3 size, Ray ray, float maxDistance, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Vector3 o = t.InverseTransformPoint(ray.origin);
			Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 half = size * 0.5f;
			float tmin = 0f;
			float tmax = maxDistance;
			int axisHit = -1;
			float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				float lo = center[i] - Math.Abs(half[i]);
				float hi = center[i] + Math.Abs(half[i]);
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo || o[i] > hi)
						return false;
					continue;
				}
				float t1 = (lo - o[i]) / d[i];
				float t2 = (hi - o[i]) / d[i];
				float s = -1f;
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
					s = 1f;
				}
				if (t1 > tmin)
				{
					tmin = t1;
					axisHit = i;
					sign = s;
				}
				if (t2 < tmax)
					tmax = t2;
				if (tmin > tmax)
					return false;
			}
			distance = tmin;
			Vector3 ln = Vector3.zero;
			if (axisHit >= 0)
				ln[axisHit] = sign;
			normal = t.TransformDirection(ln);
			return true;
		}
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override void WorldBounds(out Vector3 min, out Vector3 max)
		{
			Transform t = transform;
			Vector3 half = size * 0.5f;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
				Vector3 w = t.TransformPoint(center + corner);
				min = Vector3.Min(min, w);
				max = Vector3.Max(max, w);
			}
		}

		internal override bool RaycastShape(Ray ray, float maxDistance, out float distance, out Vector3 normal)
		{
			return RayBox(transform, center, size, ray, maxDistance, out distance, out normal);
		}
	}

	public partial class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal Vector3 WorldCenter()
		{
			return transform.TransformPoint(center);
		}

		internal float WorldRadius()
		{
			Vector3 s = transform.lossyScale;
			return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		internal override void WorldBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = WorldCenter();
			float r = WorldRadius();
			Vector3 e = new Vector3(r, r, r);
			min = c - e;
			max = c + e;
		}

		internal override bool RaycastShape(Ray ray, float maxDistance, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Vector3 c = WorldCenter();
			float r = WorldRadius();
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction);
			float cc = Vector3.Dot(oc, oc) - r * r;
			float disc = b * b - cc;
			if (disc < 0f)
				return false;
			float sq = (float)Math.Sqrt(disc);
			float t = -b - sq;
			if (t < 0f)
				t = -b + sq;
			if (t < 0f || t > maxDistance)
				return false;
			if (cc <= 0f)
				t = 0f;
			distance = t;
			normal = (ray.GetPoint(t) - c).normalized;
			return true;
		}
	}

	public partial class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public bool useGravity = true;
		public bool isKinematic;
		public float drag;
	}
}
