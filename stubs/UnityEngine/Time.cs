// Stand-in for UnityEngine.Time (plain engine stand-in: fixed frame length set by EngineHost).
namespace UnityEngine
{
	public partial class Time
	{
		internal static float s_DeltaTime = 0.02f;
		internal static float s_Time;
		internal static float s_TimeScale = 1f;
		internal static float s_Realtime;
		internal static int s_FrameCount;
		internal static float s_LevelLoadTime;

		/// <summary>
		/// Unity returns fixedDeltaTime when this is read inside FixedUpdate; this stub never does.
		/// </summary>
		public static float deltaTime
		{
			get { return s_DeltaTime; }
		}

		public static float unscaledDeltaTime
		{
			get { return EngineHost.FrameLength; }
		}

		/// <summary>
		/// Unity smooths this over recent frames, while here it always equals deltaTime.
		/// </summary>
		public static float smoothDeltaTime
		{
			get { return s_DeltaTime; }
		}

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float time
		{
			get { return s_Time; }
		}

		public static float timeSinceLevelLoad
		{
			get { return s_Time - s_LevelLoadTime; }
		}

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		public static float realtimeSinceStartup
		{
			get { return s_Realtime; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		internal static void Reset()
		{
			s_Time = 0f;
			s_TimeScale = 1f;
			s_Realtime = 0f;
			s_FrameCount = 0;
			s_LevelLoadTime = 0f;
			s_DeltaTime = EngineHost.FrameLength;
			fixedDeltaTime = 0.02f;
		}
	}
}
