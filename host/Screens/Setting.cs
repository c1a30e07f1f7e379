using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The settings panel: tabs Music, Help and About (buttons calling Music, Help and Aboat), each
	/// with its pair of tab textures; the music page with its switch (OpenMusic, ring and
	/// MusicOnOff) and the On, Off, Music and Exit buttons; the help and about texts. A short
	/// opening tween reports to AnimaFinish.
	/// </summary>
	public static GameObject SettingPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Setting");
		Setting s = root.AddComponent<Setting>();
		s.bgTexture = Kit.Texture(root, "bg").transform;
		TweenScale open = Kit.Tween<TweenScale>(root, root, "bg", 0.2f, "AnimaFinish");
		open.from = new Vector3(0.8f, 0.8f, 1f);
		open.to = Vector3.one;
		open.enabled = true;

		string[] tabs = { "Music", "Help", "Aboat" };
		s.SpriteAlpha = new UITexture[tabs.Length * 2];
		for (int i = 0; i < tabs.Length; i++)
		{
			MyUIButton tab = Kit.Button(root, "Tabs/" + tabs[i] + "Tab");
			tab.functionName = tabs[i];
			s.SpriteAlpha[i * 2] = Kit.Texture(tab.gameObject, "off");
			s.SpriteAlpha[i * 2 + 1] = Kit.Texture(tab.gameObject, "on");
		}

		s.MusicObj = Kit.Child(root, "MusicObj");
		MyUIButton sw = Kit.Button(root, s.MusicObj, "Switch");
		sw.functionName = "OpenMusic";
		s.ring = Kit.Sprite(sw.gameObject, "ring", "ring").gameObject;
		s.MusicOnOff = Kit.Sprite(sw.gameObject, "MusicOnOff", "MusicOnOff").gameObject;
		foreach (string b in new string[] { "On", "Off", "Music" })
		{
			Kit.Sprite(Kit.Button(root, s.MusicObj, b).gameObject, "Background", b);
		}
		Kit.Sprite(Kit.Button(root, "Exit").gameObject, "Background", "Exit");

		s.helpLabel = Kit.Label(root, "helpLabel", "help");
		s.helpTexture = Kit.Texture(root, "helpTexture");
		s.textLabel = Kit.Label(root, "textLabel", "about");
		s.textTexture = Kit.Texture(root, "textTexture");

		AudioClip click = new AudioClip();
		click.name = "button";
		foreach (MyUIButton b in root.GetComponentsInChildren<MyUIButton>(true))
		{
			b.audioClip = click;
		}
		Kit.FillPlaceholders(root);
		return root;
	}
}
