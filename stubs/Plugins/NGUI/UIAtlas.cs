// Replacement for NGUI's UIAtlas: called members only (sprites by name), draws nothing.
using UnityEngine;
using System.Collections.Generic;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "Unity Bug";
		public Rect inner = new Rect(0f, 0f, 1f, 1f);
	}

	/// <summary>
	/// The atlas' sprites.
	/// </summary>

	public List<Sprite> spriteList = new List<Sprite>();

	/// <summary>
	/// The sprite of that name, or null.
	/// </summary>

	public Sprite GetSprite (string name)
	{
		if (!string.IsNullOrEmpty(name))
		{
			for (int i = 0, imax = spriteList.Count; i < imax; ++i)
			{
				Sprite s = spriteList[i];
				if (s != null && s.name == name) return s;
			}
		}
		return null;
	}
}
