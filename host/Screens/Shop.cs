using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The diamond shop: packs "1", "2", "4" (payment29, hidden for SimType 3) and the gift "3"
	/// with its offer label and badge texture; "Return"; the panel slides in and out with a
	/// tween that reports to AnimaFinish.
	/// </summary>
	public static GameObject ShopPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Shop");
		Kit.Add<UITexture>(root, "bg");
		Shop shop = root.AddComponent<Shop>();
		GameObject panel = Kit.Child(root, "panel");
		string[] packs = { "1", "2", "3", "4" };
		string[] offers = { "[0dff22]20元 = 266钻石", "[0dff22]10元 = 120钻石", "[0dff22]1元 = 20钻石", "[0dff22]29元 = 399钻石" };
		for (int i = 0; i < packs.Length; i++)
		{
			GameObject b = Kit.Button(root, panel, packs[i]).gameObject;
			b.transform.localPosition = new Vector3(-240f + 160f * i, 0f, 0f);
			Kit.Sprite(b, "Background", "pay" + packs[i]);
			Kit.Label(b, "price", offers[i]);
		}
		shop.changeLabel = panel.transform.Find("3/price").GetComponent<UILabel>();
		shop.changeTexture = Kit.Texture(panel, "3/gift");
		shop.payment29 = panel.transform.Find("4");
		Kit.Button(root, panel, "Return");
		TweenPosition slide = Kit.Tween<TweenPosition>(root, root, "panel", 0.3f, "AnimaFinish");
		slide.from = new Vector3(0f, -600f, 0f);
		slide.to = Vector3.zero;
		shop.tween = new UITweener[] { slide };
		Kit.FillPlaceholders(root);
		return root;
	}
}
