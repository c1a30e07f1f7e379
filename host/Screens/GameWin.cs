using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the GameWin script on "GameWin", its references filled with placeholders.</summary>
	public static GameObject GameWinPrefab()
	{
		GameObject root = EngineHost.NewPrefab("GameWin");
		GameWin script = root.AddComponent<GameWin>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
