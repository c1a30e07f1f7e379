// Replacement for NGUI's UIPanel: called members only, draws nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;

	/// <summary>
	/// Alpha applied to every widget of the panel, 0 to 1.
	/// </summary>

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}
