using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The bombing tip GameRun drops into the UI (its rengzhadan) on the first level: root "Guide2"
	/// (found as "Guide2(Clone)" while it blocks the HUD), the Guide2 script on its child "tip"
	/// whose Next removes the root; the typed label and the "next" button that shows once typed.
	/// </summary>
	public static GameObject Guide2Prefab()
	{
		return Kit.Prefab("Guide2", delegate
		{
			GameObject root = EngineHost.NewPrefab("Guide2");
			GameObject tip = Kit.Child(root, "tip");
			Guide2 guide = tip.AddComponent<Guide2>();
			Kit.Texture(tip, "bg");
			guide.label = Kit.Label(tip, "label", string.Empty);
			MyUIButton next = Kit.Button(tip, tip, "next");
			next.functionName = "Next";
			Kit.Texture(tip, "next/arrow");
			guide.next = next.gameObject;
			guide.click1 = Kit.Texture(tip, "click1").gameObject;
			return root;
		});
	}
}
