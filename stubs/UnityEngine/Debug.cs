// Stand-in for UnityEngine.Debug (plain engine stand-in; writes through EngineHost.Log).
namespace UnityEngine
{
	public static partial class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Log(Text(message));
		}

		/// <summary>
		/// Unity tags severity by LogType, not text prefixes.
		/// </summary>
		public static void LogWarning(object message)
		{
			EngineHost.Log("Warning: " + Text(message));
		}

		public static void LogError(object message)
		{
			EngineHost.Log("Error: " + Text(message));
		}

		private static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}
}
