using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Pause script on "Pause", its references filled with placeholders.</summary>
	public static GameObject PausePrefab()
	{
		GameObject root = EngineHost.NewPrefab("Pause");
		Pause script = root.AddComponent<Pause>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
