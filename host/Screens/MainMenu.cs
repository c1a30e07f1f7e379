using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The main menu: buttons 1 to 6 and challenge; each button slides in and out with its own
	/// TweenPosition that reports to AnimaFinish, plus the logo's tween (the last one, which the
	/// settings button leaves on screen). Music sprite, beauty and more-games objects.
	/// </summary>
	public static GameObject MainMenuPrefab()
	{
		GameObject root = EngineHost.NewPrefab("MainMenu");
		MainMenu menu = root.AddComponent<MainMenu>();
		string[] names = { "1", "2", "3", "4", "5", "6", "logo" };
		menu.anima = new UITweener[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			GameObject go;
			if (names[i] == "logo")
			{
				go = Kit.Sprite(root, "logo", "logo").gameObject;
			}
			else
			{
				go = Kit.Button(root, names[i]).gameObject;
				Kit.Sprite(go, "Background", "button" + names[i]);
			}
			Vector3 to = new Vector3(300f, 150f - 60f * i, 0f);
			go.transform.localPosition = to;
			TweenPosition t = Kit.Tween<TweenPosition>(root, root, names[i], 0.5f, "AnimaFinish");
			t.from = to + new Vector3(600f, 0f, 0f);
			t.to = to;
			menu.anima[i] = t;
		}
		Kit.Button(root, "challenge");
		menu.musicSprite = Kit.Sprite(root, "music", "MusicOn");
		menu.beauty = Kit.Button(root, "beauty").gameObject;
		menu.moreGameObj = Kit.Button(root, "moreGame").gameObject;
		Kit.FillPlaceholders(root);
		return root;
	}
}
