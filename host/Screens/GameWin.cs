using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The level-won screen: the result panel and the buttons slide in with tweens that report to
	/// AnimaFinish; score, gold and earned-gold labels, six enemy tallies, the counting sound
	/// (AudioSource), Return and Next.
	/// </summary>
	public static GameObject GameWinPrefab()
	{
		GameObject root = EngineHost.NewPrefab("GameWin");
		AudioSource sound = root.AddComponent<AudioSource>();
		sound.playOnAwake = false;
		sound.loop = true;
		sound.clip = new AudioClip();
		sound.clip.name = "count";
		GameWin win = root.AddComponent<GameWin>();
		Kit.Add<UITexture>(root, "bg");

		string[] panels = { "Panel", "Buttons" };
		win.tween = new UITweener[panels.Length];
		for (int i = 0; i < panels.Length; i++)
		{
			TweenPosition t = Kit.Tween<TweenPosition>(root, root, panels[i], 0.5f, "AnimaFinish");
			t.from = new Vector3(0f, i == 0 ? 600f : -600f, 0f);
			t.to = Vector3.zero;
			t.transform.localPosition = t.from;
			win.tween[i] = t;
		}
		GameObject panel = Kit.Child(root, "Panel");
		win.scoreLabel = Kit.Label(panel, "Score/Label", "0");
		win.goldLabel = Kit.Label(panel, "Gold/Label", "c0");
		win.curLevelGetGolds = Kit.Label(panel, "GetGold/Label", "0");
		win.enemySprite = new UISprite[6];
		win.xSprite = new UISprite[6];
		win.enemeLabel = new UILabel[6];
		for (int i = 0; i < 6; i++)
		{
			string row = "Enemy" + i;
			win.enemySprite[i] = Kit.Sprite(panel, row + "/Sprite", "enemy" + i);
			win.xSprite[i] = Kit.Sprite(panel, row + "/x", "x");
			win.enemeLabel[i] = Kit.Label(panel, row + "/Label", "0");
		}
		GameObject buttons = Kit.Child(root, "Buttons");
		Kit.Sprite(Kit.Button(root, buttons, "Return").gameObject, "Background", "Return");
		Kit.Sprite(Kit.Button(root, buttons, "Next").gameObject, "Background", "Next");
		Kit.FillPlaceholders(root);
		return root;
	}
}
