/*
 * Builds the title-screen prefab and wires its parts into the WaitStart script. The Start button's
 * texture gets a 0.5 s scale tween from 1 to 1.2. Each of the two folded panel buttons gets a
 * fade-in and a slide tween, and their colliders start off. The quit dialog is a separate
 * FunctionEnable prefab.
 */
using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The title screen: Start (fade through iTween, then SelectPlane), the folding side panel
	/// (operation) with Achievement and Setting, beauty (the unlock-levels popup), the turning
	/// star, the achievement badge and the quit dialog for Escape.
	/// </summary>
	public static GameObject WaitStartPrefab()
	{
		GameObject root = EngineHost.NewPrefab("WaitStart_new");
		Kit.Add<UITexture>(root, "bg");
		WaitStart ws = root.AddComponent<WaitStart>();
		ws.star = Kit.Sprite(root, "star", "star").transform;
		ws.ring = Kit.Sprite(root, "ring", "ring").transform;

		Kit.Button(root, "Start");
		UITexture startTexture = Kit.Texture(root, "Start/StartTexture");
		TweenScale scale = Kit.Tween<TweenScale>(root, root, "Start/StartTexture", 0.5f, null);
		scale.from = Vector3.one;
		scale.to = new Vector3(1.2f, 1.2f, 1f);
		ws.ScaleStart = scale;

		ws.operation = Kit.Button(root, "operation").gameObject;
		string[] panel = { "Achievement", "Setting" };
		ws.UnfoldAlpha = new TweenAlpha[panel.Length];
		ws.UnfoldPosition = new TweenPosition[panel.Length];
		ws.UnfoldBoxCollider = new BoxCollider[panel.Length];
		for (int i = 0; i < panel.Length; i++)
		{
			GameObject b = Kit.Button(root, "operationPanel/" + panel[i]).gameObject;
			Kit.Sprite(b, "Background", panel[i]);
			TweenAlpha a = Kit.Tween<TweenAlpha>(root, b, "Background", 0.382f, null);
			a.from = 0f;
			a.to = 1f;
			// Both buttons start from the fold point (zero) and stack upward on unfold, so they
			// don't overlap: i = 0 (Achievement) ends at y 90, and i = 1 (Setting) ends at y 180.
			TweenPosition p = Kit.Tween<TweenPosition>(root, root, "operationPanel/" + panel[i], 0.382f, null);
			p.from = Vector3.zero;
			p.to = new Vector3(0f, 90f * (i + 1), 0f);
			BoxCollider c = b.GetComponent<BoxCollider>();
			// The folded buttons start with their colliders off so they take no taps. The
			// colliders are kept in UnfoldBoxCollider, beside the matching tweens, so the script
			// can switch them on.
			c.enabled = false;
			ws.UnfoldAlpha[i] = a;
			ws.UnfoldPosition[i] = p;
			ws.UnfoldBoxCollider[i] = c;
		}
		UITexture badge = Kit.Texture(root, "operationPanel/Achievement/achievment2");
		// The badge starts fully transparent, so it is hidden until something raises its alpha.
		badge.alpha = 0f;
		ws.achievment2 = badge;

		Kit.Button(root, "beauty");
		ws.quitPrefab = FunctionEnablePrefab();
		Kit.FillPlaceholders(root);
		return root;
	}
}
