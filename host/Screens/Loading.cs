using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Loading script on "Loading", its references filled with placeholders.</summary>
	public static GameObject LoadingPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Loading");
		Loading script = root.AddComponent<Loading>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
