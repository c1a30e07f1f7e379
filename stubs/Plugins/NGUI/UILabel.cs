// Replacement for NGUI's UILabel: called members only, draws nothing (the text is kept).
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	/// <summary>
	/// Whether NGUI colour codes such as [ff0000] and [-] are read as colours.
	/// </summary>

	public bool supportEncoding = true;

	/// <summary>
	/// Text shown by the label. Null is ignored, as in NGUI.
	/// </summary>

	public string text
	{
		get { return mText; }
		set { if (value != null && mText != value) mText = value; }
	}
}
