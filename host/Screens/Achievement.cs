using UnityEngine;

static partial class Screens
{
	static readonly string[] achievementNames = { "新兵报到", "救世主", "第一滴血", "重生", "充值", "破坏之王", "空中霸主", "传奇机械" };
	static readonly int[] achievementGold = { 500, 2000, 500, 5000, 1000, 5000, 5000, 10000 };

	/// <summary>
	/// The achievements screen: a frame that drops in (reporting to AnimaFinish), two pages of four
	/// rows, each row sliding in with its own TweenPosition (the first of each page reports to
	/// AnimaFinish), and in each row the achievement's name, its gold (jinbi), its shade (alpha)
	/// and its state: not earned (weiwancheng), the claim button lingquN, claimed (yilingqu).
	/// Next, Pre and Return.
	/// </summary>
	public static GameObject AchievementPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Achievement");
		Achievement a = root.AddComponent<Achievement>();
		GameObject frame = Kit.Child(root, "frame");
		Kit.Texture(frame, "bg");
		TweenPosition drop = Kit.Tween<TweenPosition>(root, root, "frame", 0.4f, "AnimaFinish");
		drop.from = new Vector3(0f, 800f, 0f);
		drop.to = Vector3.zero;
		frame.transform.localPosition = drop.from;
		a.tween = new UITweener[] { drop };

		a.alpha = new UITexture[8];
		a.weiwancheng = new UITexture[8];
		a.lingqu = new UITexture[8];
		a.yilingqu = new UITexture[8];
		a.jinbi = new UILabel[8];
		a.group = new Group[2];
		for (int g = 0; g < a.group.Length; g++)
		{
			Group group = new Group();
			group.obj = Kit.Child(frame, "Group" + g);
			group.itemTP = new TweenPosition[4];
			for (int r = 0; r < 4; r++)
			{
				int i = g * 4 + r;
				GameObject item = Kit.Child(group.obj, "item" + i);
				item.transform.localPosition = new Vector3(-450f, -r * 125 + 200, 0f);
				group.itemTP[r] = Kit.Tween<TweenPosition>(root, group.obj, item.name, 0.3f, r == 0 ? "AnimaFinish" : null);
				a.alpha[i] = Kit.Texture(item, "icon");
				Kit.Label(item, "name", achievementNames[i]);
				a.jinbi[i] = Kit.Label(item, "jinbi", "c" + achievementGold[i]);
				a.weiwancheng[i] = Kit.Texture(item, "weiwancheng");
				a.lingqu[i] = Kit.Texture(item, "lingqu" + (i + 1));
				Kit.Button(root, item, "lingqu" + (i + 1));
				a.yilingqu[i] = Kit.Texture(item, "yilingqu");
			}
			a.group[g] = group;
		}
		a.group[1].obj.SetActive(false);

		a.pre = Kit.Texture(Kit.Button(root, frame, "Pre").gameObject, "arrow");
		a.next = Kit.Texture(Kit.Button(root, frame, "Next").gameObject, "arrow");
		Kit.Sprite(Kit.Button(root, frame, "Return").gameObject, "Background", "Return");
		a.button = new UISprite[0];
		Kit.FillPlaceholders(root);
		return root;
	}
}
