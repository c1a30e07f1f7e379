using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Guide script on "Guide", its references filled with placeholders.</summary>
	public static GameObject GuidePrefab()
	{
		GameObject root = EngineHost.NewPrefab("Guide");
		Guide script = root.AddComponent<Guide>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
