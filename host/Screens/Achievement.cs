using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Achievement script on "Achievement", its references filled with placeholders.</summary>
	public static GameObject AchievementPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Achievement");
		Achievement script = root.AddComponent<Achievement>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
