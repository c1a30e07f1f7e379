// Replacement for NGUI's NGUIMath: called members only.
using UnityEngine;

static public class NGUIMath
{
	/// <summary>
	/// Converts a rect in texture coordinates (0 to 1, y up) to pixels (y down).
	/// </summary>

	static public Rect ConvertToPixels (Rect rect, int width, int height, bool round)
	{
		float xMin = rect.x * width;
		float xMax = (rect.x + rect.width) * width;
		float yMin = (1f - (rect.y + rect.height)) * height;
		float yMax = (1f - rect.y) * height;

		if (round)
		{
			xMin = Mathf.RoundToInt(xMin);
			xMax = Mathf.RoundToInt(xMax);
			yMin = Mathf.RoundToInt(yMin);
			yMax = Mathf.RoundToInt(yMax);
		}
		return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
	}
}
