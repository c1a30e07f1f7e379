using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Help script on "Help", its references filled with placeholders.</summary>
	public static GameObject HelpPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Help");
		Help script = root.AddComponent<Help>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
