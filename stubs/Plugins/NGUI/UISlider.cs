// Replacement for NGUI's UISlider: called members only, draws nothing.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float rawValue = 1f;

	/// <summary>
	/// Slider position, 0 to 1.
	/// </summary>

	public float sliderValue { get { return rawValue; } set { rawValue = Mathf.Clamp01(value); } }
}
