using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The timed gift (UIManager.giftObj): the countdown (wait, with its hh:mm:ss timeLabel) while
	/// UIManager.giftTime runs, else the claim button get, which calls GetCoins.
	/// </summary>
	public static GameObject GiftPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Gift");
		Gift gift = root.AddComponent<Gift>();
		Kit.Texture(root, "box");
		gift.wait = Kit.Child(root, "wait");
		gift.timeLabel = Kit.Label(gift.wait, "timeLabel", "00:00:00");
		MyUIButton get = Kit.Button(root, "get");
		get.functionName = "GetCoins";
		Kit.Sprite(get.gameObject, "Background", "get");
		gift.get = get.gameObject;
		Kit.FillPlaceholders(root);
		return root;
	}
}
