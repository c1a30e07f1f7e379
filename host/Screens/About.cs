using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The about screen: the texture that takes StreamingAssets/About.png, on a panel that slides
	/// in (reporting to AnimaFinish) over a fading background, and the Return button.
	/// </summary>
	public static GameObject AboutPrefab()
	{
		GameObject root = EngineHost.NewPrefab("About");
		About about = root.AddComponent<About>();
		GameObject panel = Kit.Child(root, "panel");
		about.aboutTex = Kit.Texture(panel, "aboutTex");
		about.tween = PanelTweens(root, panel);
		Kit.Sprite(Kit.Button(root, panel, "Return").gameObject, "Background", "Return");
		Kit.FillPlaceholders(root);
		return root;
	}
}
