using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The help screen: its panel slides in and its background fades in (the slide reports to
	/// AnimaFinish), the help page and the Return button.
	/// </summary>
	public static GameObject HelpPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Help");
		Help help = root.AddComponent<Help>();
		GameObject panel = Kit.Child(root, "panel");
		Kit.Texture(panel, "page");
		Kit.Label(panel, "pageLabel", "help");
		help.tween = PanelTweens(root, panel);
		Kit.Sprite(Kit.Button(root, panel, "Return").gameObject, "Background", "Return");
		Kit.FillPlaceholders(root);
		return root;
	}

	/// <summary>
	/// The two opening tweens of the help and about screens, toggled in on start and out on Return:
	/// the panel's slide from the right, which reports to AnimaFinish, and the background's fade.
	/// </summary>
	static UITweener[] PanelTweens(GameObject root, GameObject panel)
	{
		TweenPosition slide = Kit.Tween<TweenPosition>(root, root, panel.name, 0.5f, "AnimaFinish");
		slide.from = new Vector3(800f, 0f, 0f);
		slide.to = Vector3.zero;
		panel.transform.localPosition = slide.from;
		Kit.Texture(root, "bg");
		TweenAlpha fade = Kit.Tween<TweenAlpha>(root, root, "bg", 0.5f, null);
		fade.from = 0f;
		fade.to = 1f;
		return new UITweener[] { slide, fade };
	}
}
