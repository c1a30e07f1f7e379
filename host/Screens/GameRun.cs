using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the GameRun script on "GameRun", its references filled with placeholders.</summary>
	public static GameObject GameRunPrefab()
	{
		GameObject root = EngineHost.NewPrefab("GameRun");
		GameRun script = root.AddComponent<GameRun>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
