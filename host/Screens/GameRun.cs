using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The in-level HUD: diamonds, gold, score, life, the blood bar and the fire sprite; the item
	/// bar Skill01..05 (clicks, as their pause on an empty stock must hold; counts and cooldown
	/// overlays); the hint bubble SkillTip; the
	/// slow-motion weapon menu "_TimeScaleMenu" that follows the plane (M_1, A_1, L_1, _bomb,
	/// _wingman, their fades and marks); the touch area "bg" (a touch sends down, lifting it up),
	/// with "up" and "down" as buttons for the same two messages; Pause; the root tagged GameRunTag
	/// for GiftTip (Skill05's bundle offer); and the templates enemy
	/// scripts clone from Panel/Panel/Sprite (jinduBomb, HongZha, BloodBoss).
	/// </summary>
	public static GameObject GameRunPrefab()
	{
		GameObject root = EngineHost.NewPrefab("GameRun");
		root.tag = "GameRunTag";
		GameRun g = root.AddComponent<GameRun>();

		GameObject holder = Kit.Child(root, "Panel/Panel/Sprite");
		GameObject jindu = Kit.Child(holder, "jinduBomb");
		jindu.AddComponent<UISlider>();
		Kit.Sprite(jindu, "Foreground", "jindu");
		jindu.SetActive(false);
		GameObject hongzha = Kit.Child(holder, "HongZha");
		Kit.Sprite(hongzha, "111", "hongzha1");
		Kit.Sprite(hongzha, "333", "hongzha3").gameObject.SetActive(false);
		hongzha.SetActive(false);
		GameObject bossBlood = Kit.Child(holder, "BloodBoss");
		Kit.Sprite(bossBlood, "Sprite1", "bossBlood");
		bossBlood.SetActive(false);

		g.Diamond = Kit.Label(root, "Top/Diamond", "0");
		g.goldLabel = Kit.Label(root, "Top/Gold", "0");
		g.scoreLabel = Kit.Label(root, "Top/Score", "0");
		g.lifeLabel = Kit.Label(root, "Top/Life", "1");
		g.bloodObj = Kit.Sprite(root, "Top/Blood", "blood");
		g.fireSprite = Kit.Sprite(root, "Top/Fire", "M");
		Kit.Button1(root, root, "Pause");

		g.skillLabel = new UILabel[4];
		g.propBox = new BoxCollider[4];
		g.propWaitSprite = new UISprite[4];
		for (int i = 0; i < 5; i++)
		{
			GameObject b = Kit.Button(root, "Items/Skill0" + (i + 1)).gameObject;
			b.transform.localPosition = new Vector3(200f, -150f + 60f * i, 0f);
			if (i < 4)
			{
				g.skillLabel[i] = Kit.Label(b, "num", "0");
				g.propBox[i] = b.GetComponent<BoxCollider>();
				g.propWaitSprite[i] = Kit.Sprite(b, "wait", "wait");
				g.propWaitSprite[i].fillAmount = 0f;
			}
		}
		g.superGiftObj = Screens.GiftTipPrefab();

		GameObject tip = Kit.Button(root, "SkillTip").gameObject;
		g.skillTipTT = Kit.Tween<TweenTransform>(root, root, "SkillTip", 0.3f, null);
		g.skillTipTT.from = Kit.Child(root, "SkillTipOff").transform;
		g.skillTipTT.to = Kit.Child(root, "SkillTipOn").transform;
		g.skillTipBG = Kit.Sprite(tip, "bg", "donghuatiao_01");
		g.skillTipSprite = Kit.Sprite(tip, "icon", "B_01");
		g.skillTipName = Kit.Sprite(tip, "name", "Ll");
		g.skilltip = Kit.Child(root, "skilltip");
		g.sikllStealth = Kit.Child(root, "sikllStealth");

		GameObject bg = Kit.Button1(root, root, "bg").gameObject;
		bg.GetComponent<BoxCollider>().size = new Vector3(800f, 480f, 0f);
		bg.transform.localPosition = new Vector3(0f, 0f, 10f);
		Kit.Button(root, bg, "up");
		Kit.Button(root, bg, "down");

		GameObject menu = Kit.Child(root, "_TimeScaleMenu");
		g.planeMenuPosition = menu.transform;
		g.stopTexture = new UITexture[8];
		for (int i = 0; i < 6; i++)
		{
			g.stopTexture[i] = Kit.Texture(menu, "stop" + i);
		}
		g.alpha = new TweenAlpha[13];
		for (int i = 0; i < 11; i++)
		{
			string path = i == 9 ? "_bomb/empty" : i == 10 ? "_wingman/empty" : "fade" + i;
			Kit.Texture(menu, path);
			g.alpha[i] = Kit.Tween<TweenAlpha>(root, menu, path, 0.3f, null);
			g.alpha[i].from = 0f;
		}
		g.stopTexture[6] = Kit.Add<UITexture>(menu, "_bomb/empty");
		g.stopTexture[7] = Kit.Add<UITexture>(menu, "_wingman/empty");
		g.uilabel = new UILabel[2];
		g.uilabel[0] = Kit.Label(menu, "_bomb/num", "x0");
		g.uilabel[1] = Kit.Label(menu, "_wingman/num", "x0");
		g.alpha[11] = Kit.Tween<TweenAlpha>(root, menu, "_bomb/num", 0.3f, null);
		g.alpha[12] = Kit.Tween<TweenAlpha>(root, menu, "_wingman/num", 0.3f, null);
		g.alpha[11].from = g.alpha[12].from = 0f;
		string[] buttons = { "M_1", "A_1", "L_1", "_bomb", "_wingman" };
		g.someCollider = new BoxCollider[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
		{
			g.someCollider[i] = Kit.Button1(root, menu, buttons[i]).GetComponent<BoxCollider>();
		}
		g.stopPosition = new TweenPosition[2];
		for (int i = 0; i < 2; i++)
		{
			g.stopPosition[i] = Kit.Tween<TweenPosition>(root, menu, "side" + i, 0.3f, null);
			g.stopPosition[i].from = new Vector3(i == 0 ? -60f : 60f, 0f, 0f);
		}

		g.rengzhadan = Guide2Prefab();
		Kit.FillPlaceholders(root);
		return root;
	}
}
