// Stand-in for UnityEngine.Input, KeyCode, Touch and TouchPhase (plain engine stand-in: state set by EngineHost for each frame).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Pause = 19,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public partial struct Touch
	{
		int m_FingerId;
		Vector2 m_Position;
		Vector2 m_DeltaPosition;
		TouchPhase m_Phase;
		int m_TapCount;

		public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			m_FingerId = fingerId;
			m_Position = position;
			m_DeltaPosition = deltaPosition;
			m_Phase = phase;
			// The tap count is fixed at 1 in this stub, while Unity counts consecutive taps of the
			// same finger.
			m_TapCount = 1;
		}

		public int fingerId
		{
			get { return m_FingerId; }
		}

		public Vector2 position
		{
			get { return m_Position; }
		}

		public Vector2 deltaPosition
		{
			get { return m_DeltaPosition; }
		}

		public float deltaTime
		{
			// This returns the frame's delta time, while Unity gives the time since this touch
			// last changed.
			get { return Time.deltaTime; }
		}

		public TouchPhase phase
		{
			get { return m_Phase; }
		}

		public int tapCount
		{
			get { return m_TapCount; }
		}
	}

	public sealed partial class Input
	{
		internal static readonly List<KeyCode> s_PendingKeys = new List<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_ReleaseNext = new HashSet<KeyCode>();
		internal static Touch[] s_Touches = new Touch[0];
		static Vector3 s_MousePosition;
		static bool s_MouseHeld;
		static bool s_MouseDown;
		static bool s_MouseUp;

		public static bool multiTouchEnabled { get; set; } = true;

		internal static void Reset()
		{
			s_PendingKeys.Clear();
			s_Down.Clear();
			s_Held.Clear();
			s_Up.Clear();
			s_ReleaseNext.Clear();
			s_Touches = new Touch[0];
			s_MousePosition = Vector3.zero;
			s_MouseHeld = s_MouseDown = s_MouseUp = false;
			multiTouchEnabled = true;
		}

		internal static void SetMouse(Vector3 position, bool button0)
		{
			s_MousePosition = position;
			if (button0 && !s_MouseHeld)
				s_MouseDown = true;
			if (!button0 && s_MouseHeld)
				s_MouseUp = true;
			s_MouseHeld = button0;
		}

		internal static void BeginFrame()
		{
			foreach (KeyCode k in s_ReleaseNext)
			{
				s_Held.Remove(k);
				s_Up.Add(k);
			}
			s_ReleaseNext.Clear();
			foreach (KeyCode k in s_PendingKeys)
			{
				s_Down.Add(k);
				s_Held.Add(k);
				// A queued key is down and held for a single frame and reported as released the
				// next, unlike real input, where it stays held until the key is let go.
				s_ReleaseNext.Add(k);
			}
			s_PendingKeys.Clear();
		}

		internal static void EndFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			s_MouseDown = false;
			s_MouseUp = false;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			if (key == KeyCode.Mouse0)
				return s_MouseDown;
			return s_Down.Contains(key);
		}

		public static bool anyKeyDown
		{
			get { return s_Down.Count > 0 || s_MouseDown; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && s_MouseDown;
		}

		/// <summary>
		/// Only button 0 is tracked here, so buttons 1 and 2 always read false, whereas Unity
		/// reports all three mouse buttons.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && s_MouseHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && s_MouseUp;
		}

		public static Vector3 mousePosition
		{
			get { return s_MousePosition; }
		}

		public static int touchCount
		{
			get { return s_Touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}

		public static Touch[] touches
		{
			get { return (Touch[])s_Touches.Clone(); }
		}
	}
}
