using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the UnlockLevels script on "UnlockLevels", its references filled with placeholders.</summary>
	public static GameObject UnlockLevelsPrefab()
	{
		GameObject root = EngineHost.NewPrefab("UnlockLevels");
		UnlockLevels script = root.AddComponent<UnlockLevels>();
		script.unlock = new UITexture[4];
		Kit.FillPlaceholders(root);
		return root;
	}
}
