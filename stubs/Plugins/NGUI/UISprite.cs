// Replacement for NGUI's UISprite (with this game's ChangeSprite): called members only, draws nothing.
using UnityEngine;

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
	}

	[SerializeField] string mSpriteName = "";
	[SerializeField] Type mType = Type.Simple;
	[SerializeField] float mFillAmount = 1f;

	/// <summary>
	/// How the sprite is drawn.
	/// </summary>

	public virtual Type type { get { return mType; } set { mType = value; } }

	/// <summary>
	/// Name of the atlas sprite shown.
	/// </summary>

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	/// <summary>
	/// Filled part of the sprite, 0 to 1.
	/// </summary>

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

	/// <summary>
	/// Shows another sprite at the given size (the local scale in pixels).
	/// </summary>

	public void ChangeSprite (string spriteName, Vector3 scale)
	{
		this.spriteName = spriteName;
		transform.localScale = scale;
	}
}
