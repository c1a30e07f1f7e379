using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the GameFail script on "GameFail", its references filled with placeholders.</summary>
	public static GameObject GameFailPrefab()
	{
		GameObject root = EngineHost.NewPrefab("GameFail");
		GameFail script = root.AddComponent<GameFail>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
