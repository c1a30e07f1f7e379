using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Setting script on "Setting", its references filled with placeholders.</summary>
	public static GameObject SettingPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Setting");
		Setting script = root.AddComponent<Setting>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
