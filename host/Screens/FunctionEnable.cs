using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The quit dialog that is also the "needs the full version" overlay: Quit saves and quits,
	/// Return (and any other button) closes it.
	/// </summary>
	public static GameObject FunctionEnablePrefab()
	{
		return Kit.Prefab("FunctionEnable", delegate
		{
			GameObject root = EngineHost.NewPrefab("FunctionEnable");
			root.AddComponent<FunctionEnable>();
			Kit.Add<UISprite>(root, "bg");
			Kit.Label(root, "text", "退出游戏?");
			Kit.Button(root, "Quit");
			Kit.Label(root, "Quit/Label", "Quit");
			Kit.Button(root, "Return");
			Kit.Label(root, "Return/Label", "Return");
			return root;
		});
	}
}
