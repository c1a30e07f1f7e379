// Stand-in for UnityEngine.GUI and GUILayout (plain engine stand-in; draws nothing, records the labels of the last OnGUI pass).
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class GUI
	{
		// The texts drawn in the latest frame that drew any.
		public static List<string> drawn = new List<string>();
		private static int drawnFrame = -1;

		public static void Label(Rect position, string text)
		{
			Record(text);
		}

		internal static void Record(string text)
		{
			if (drawnFrame != Time.frameCount)
			{
				drawn.Clear();
				drawnFrame = Time.frameCount;
			}
			drawn.Add(text);
		}
	}

	public static partial class GUILayout
	{
		public static void Label(string text)
		{
			GUI.Record(text);
		}
	}
}
