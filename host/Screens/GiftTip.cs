using UnityEngine;

static partial class Screens
{
	/// <summary>The in-level bundle offer (GameRun.superGiftObj): its picture and the buy and close buttons.</summary>
	public static GameObject GiftTipPrefab()
	{
		GameObject root = EngineHost.NewPrefab("GiftTip");
		root.AddComponent<GiftTip>();
		Kit.Texture(root, "bg");
		Kit.Sprite(Kit.Button(root, "buy").gameObject, "Background", "buy");
		Kit.Sprite(Kit.Button(root, "close").gameObject, "Background", "close");
		return root;
	}
}
