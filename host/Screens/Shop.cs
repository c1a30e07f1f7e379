using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Shop script on "Shop", its references filled with placeholders.</summary>
	public static GameObject ShopPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Shop");
		Shop script = root.AddComponent<Shop>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
