using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the SelectLevels script on "SelectLevels_new", its references filled with placeholders.</summary>
	public static GameObject SelectLevelsPrefab()
	{
		GameObject root = EngineHost.NewPrefab("SelectLevels_new");
		SelectLevels script = root.AddComponent<SelectLevels>();
		script.FunctionEnable = FunctionEnablePrefab();
		Kit.FillPlaceholders(root);
		return root;
	}
}
