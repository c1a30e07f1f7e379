// Stand-in for UnityEngine.Camera and UnityEngine.Screen (plain engine stand-in: projections only, no rendering).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float depth;
		Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
					if (c.CompareTag("MainCamera"))
						return c;
				return null;
			}
		}

		[Obsolete("use Camera.main instead.")]
		public static Camera mainCamera
		{
			get { return main; }
		}

		public static Camera current
		{
			get { return s_Current; }
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in EngineHost.AllObjects())
				{
					if (!go.activeInHierarchy)
						continue;
					foreach (Component comp in go.m_Components)
					{
						Camera c = comp as Camera;
						if (!ReferenceEquals(c, null) && c.IsAlive() && c.enabled)
							list.Add(c);
					}
				}
				return list.ToArray();
			}
		}

		public Rect rect
		{
			get { return m_Rect; }
			set { m_Rect = value; }
		}

		public Rect pixelRect
		{
			get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
			set { m_Rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		public float pixelWidth
		{
			get { return m_Rect.width * Screen.width; }
		}

		public float pixelHeight
		{
			get { return m_Rect.height * Screen.height; }
		}

		/// <summary>
		/// Read-only here and always computed from the pixel rect; in Unity, aspect can also be
		/// set, which overrides the screen ratio.
		/// </summary>
		public float aspect
		{
			get { return pixelHeight == 0f ? 1f : pixelWidth / pixelHeight; }
		}

		float HalfHeightAt(float z)
		{
			if (orthographic)
				return orthographicSize;
			return z * (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
		}

		Vector3 ToLocal(Vector3 world)
		{
			Transform t = transform;
			return Quaternion.Inverse(t.rotation) * (world - t.position);
		}

		Vector3 FromLocal(Vector3 local)
		{
			Transform t = transform;
			return t.position + t.rotation * local;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = ToLocal(position);
			float h = HalfHeightAt(p.z);
			if (h == 0f)
				h = 1e-6f;
			float w = h * aspect;
			return new Vector3((p.x / w + 1f) * 0.5f, (p.y / h + 1f) * 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeightAt(position.z);
			float w = h * aspect;
			return FromLocal(new Vector3((position.x * 2f - 1f) * w, (position.y * 2f - 1f) * h, position.z));
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.width == 0f ? 0f : (position.x - r.x) / r.width, r.height == 0f ? 0f : (position.y - r.y) / r.height, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			if (orthographic)
				return new Ray(near, transform.forward);
			return new Ray(near, near - transform.position);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(ScreenToViewportPoint(position));
		}
	}

	public sealed partial class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 unless set through these internal fields; Unity reports the real
		/// window or display size.
		/// </summary>
		internal static int s_Width = 800;
		internal static int s_Height = 480;

		public static int width
		{
			get { return s_Width; }
		}

		public static int height
		{
			get { return s_Height; }
		}

		internal static void Reset()
		{
			s_Width = 800;
			s_Height = 480;
		}
	}

	public static partial class EngineHost
	{
	}
}
