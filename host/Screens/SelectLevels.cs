using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The level select: the strip of Level1..Level8 (lock, open, select and selectAnima art each)
	/// under MoveXParent, dragged by pressSlide, the arrows, easy and hard with their marks, the
	/// title and story labels, Coins/Label and Diamonds/Label, Go with its ring (StartTexture's
	/// "_Value" fade and TweenScale), Drill (its animation ends in StartGame), Pay, package, Return.
	/// </summary>
	public static GameObject SelectLevelsPrefab()
	{
		GameObject root = EngineHost.NewPrefab("SelectLevels_new");
		SelectLevels sl = root.AddComponent<SelectLevels>();
		GameObject strip = Kit.Child(root, "Strip");
		sl.MoveXParent = strip.transform;
		sl.pressSlide = Kit.Add<BoxCollider>(root, "pressSlide").gameObject;
		sl.lockTex = new GameObject[8];
		sl.openTex = new GameObject[8];
		sl.selectTex = new GameObject[8];
		sl.selectAnima = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject level = Kit.Button(root, strip, "Level" + (i + 1)).gameObject;
			level.transform.localPosition = new Vector3(100f * i, 0f, 0f);
			sl.lockTex[i] = Kit.Sprite(level, "lock", "lock").gameObject;
			sl.openTex[i] = Kit.Sprite(level, "open", "level" + (i + 1)).gameObject;
			sl.selectTex[i] = Kit.Sprite(level, "select", "select").gameObject;
			sl.selectAnima[i] = Kit.Sprite(level, "selectAnima", "selectAnima").gameObject;
		}
		Kit.Button(root, "_arrows_left");
		Kit.Button(root, "_arrows_right");
		sl.difficulty = new GameObject[2];
		sl.difficulty[0] = Kit.Sprite(Kit.Button(root, "easybg").gameObject, "on", "easy").gameObject;
		sl.difficulty[1] = Kit.Sprite(Kit.Button(root, "hardbg").gameObject, "on", "hard").gameObject;
		sl.LevelLabelText = new UILabel[] { Kit.Label(root, "LevelText/title", string.Empty), Kit.Label(root, "LevelText/text", string.Empty) };
		sl.goldsAndDiamond = new UILabel[] { Kit.Label(root, "Coins/Label", "c0"), Kit.Label(root, "Diamonds/Label", "d0") };

		GameObject go = Kit.Button(root, "Go").gameObject;
		Kit.Texture(go, "StartTexture");
		sl.RingScale = Kit.Tween<TweenScale>(root, go, "StartTexture", 0.5f, null);
		sl.RingScale.to = new Vector3(1.2f, 1.2f, 1f);

		Kit.Button(root, "Drill");
		GameObject drill = Kit.Child(root, "DrillAnimation");
		TweenScale drillTween = Kit.Tween<TweenScale>(root, root, "DrillAnimation", 1f, "StartGame");
		drillTween.from = Vector3.zero;
		drillTween.enabled = true;
		drill.SetActive(false);
		sl.DrillAnimation = drill;

		Kit.Button(root, "Pay");
		Kit.Button(root, "package");
		Kit.Button(root, "Return");
		sl.FunctionEnable = FunctionEnablePrefab();
		Kit.FillPlaceholders(root);
		return root;
	}
}
