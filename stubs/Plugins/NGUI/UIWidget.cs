// Replacement for NGUI's UIWidget: called members only, draws nothing.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;

	/// <summary>
	/// Colour tint of the widget.
	/// </summary>

	public Color color { get { return mColor; } set { mColor = value; } }

	/// <summary>
	/// The alpha part of the colour.
	/// </summary>

	public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }

	/// <summary>
	/// Rounds the position and the scale to whole pixels.
	/// </summary>

	public virtual void MakePixelPerfect ()
	{
		Transform t = transform;
		Vector3 pos = t.localPosition;
		t.localPosition = new Vector3(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y), Mathf.RoundToInt(pos.z));
		Vector3 ls = t.localScale;
		t.localScale = new Vector3(Mathf.RoundToInt(ls.x), Mathf.RoundToInt(ls.y), 1f);
	}
}
