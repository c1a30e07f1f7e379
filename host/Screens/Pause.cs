using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The pause menu: the button panel and the title slide in with TweenPositions that report to
	/// AnimaFinish; Continue, Restart, Setting and Return; the music sprite.
	/// </summary>
	public static GameObject PausePrefab()
	{
		GameObject root = EngineHost.NewPrefab("Pause");
		Pause pause = root.AddComponent<Pause>();
		Kit.Add<UITexture>(root, "bg");
		string[] names = { "Panel", "Title" };
		pause.anima = new TweenPosition[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			TweenPosition t = Kit.Tween<TweenPosition>(root, root, names[i], 0.4f, "AnimaFinish");
			t.from = new Vector3(0f, 600f * (i == 0 ? -1f : 1f), 0f);
			t.to = Vector3.zero;
			t.transform.localPosition = t.from;
			pause.anima[i] = t;
		}
		Kit.Sprite(root, "Title/Label", "pause");
		string[] buttons = { "Continue", "Restart", "Setting", "Return" };
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject b = Kit.Button(root, Kit.Child(root, "Panel"), buttons[i]).gameObject;
			b.transform.localPosition = new Vector3(0f, 120f - 80f * i, 0f);
			Kit.Sprite(b, "Background", buttons[i]);
		}
		pause.musicSprite = Kit.Sprite(root, "Panel/music", "MusicOn");
		Kit.FillPlaceholders(root);
		return root;
	}
}
