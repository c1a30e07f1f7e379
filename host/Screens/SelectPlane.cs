using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the SelectPlane script on "SelectPlane_new", its references filled with placeholders.</summary>
	public static GameObject SelectPlanePrefab()
	{
		GameObject root = EngineHost.NewPrefab("SelectPlane_new");
		SelectPlane script = root.AddComponent<SelectPlane>();
		script.FunctionEnable = FunctionEnablePrefab();
		Kit.FillPlaceholders(root);
		return root;
	}
}
