using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the About script on "About", its references filled with placeholders.</summary>
	public static GameObject AboutPrefab()
	{
		GameObject root = EngineHost.NewPrefab("About");
		About script = root.AddComponent<About>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
