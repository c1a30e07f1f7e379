using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Gift script on "Gift", its references filled with placeholders.</summary>
	public static GameObject GiftPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Gift");
		Gift script = root.AddComponent<Gift>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
