// Replacement for NGUI's UITexture: called members only, draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Material mMat;
	[SerializeField] Texture mTexture;

	/// <summary>
	/// Material the texture is drawn with.
	/// </summary>

	public Material material { get { return mMat; } set { mMat = value; } }

	/// <summary>
	/// Texture shown: the one set here, else the material's.
	/// </summary>

	public Texture mainTexture
	{
		get { return (mTexture != null) ? mTexture : ((mMat != null) ? mMat.mainTexture : null); }
		set { mTexture = value; }
	}

	/// <summary>
	/// Scales the widget to the texture's size in pixels.
	/// </summary>

	public override void MakePixelPerfect ()
	{
		Texture tex = mainTexture;

		if (tex != null)
		{
			transform.localScale = new Vector3(tex.width, tex.height, 1f);
		}
		base.MakePixelPerfect();
	}
}
