using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The level-lost screen (UIPanel on the root, which LeadUpAtt fades out): the panel slides in
	/// with a tween that reports to AnimaFinish; plane holds the countdown, Resurgence and Return,
	/// plane1 (hidden) Buy and Return1; the music (AudioSource); the upgrade offer prefab.
	/// </summary>
	public static GameObject GameFailPrefab()
	{
		GameObject root = EngineHost.NewPrefab("GameFail");
		root.AddComponent<UIPanel>();
		AudioSource sound = root.AddComponent<AudioSource>();
		sound.playOnAwake = false;
		sound.loop = true;
		sound.clip = new AudioClip();
		sound.clip.name = "fail";
		GameFail fail = root.AddComponent<GameFail>();
		Kit.Add<UITexture>(root, "bg");

		TweenPosition t = Kit.Tween<TweenPosition>(root, root, "Panel", 0.5f, "AnimaFinish");
		t.from = new Vector3(0f, 600f, 0f);
		t.to = Vector3.zero;
		t.transform.localPosition = t.from;
		fail.tween = new UITweener[] { t };

		GameObject plane = Kit.Child(root, "Panel/plane");
		fail.plane = plane;
		fail.timerLabel = Kit.Label(plane, "Timer/Label", "10000");
		Kit.Sprite(Kit.Button(root, plane, "Resurgence").gameObject, "Background", "Resurgence");
		fail.ResurgenceSprite = Kit.Sprite(plane, "Resurgence/Background", "Resurgence");
		Kit.Label(plane, "Resurgence/Price", "d20");
		Kit.Sprite(Kit.Button(root, plane, "Return").gameObject, "Background", "Return");
		fail.goldLabel = Kit.Label(plane, "Gold/Label", string.Empty);

		GameObject plane1 = Kit.Child(root, "Panel/plane1");
		fail.plane1 = plane1;
		Kit.Sprite(Kit.Button(root, plane1, "Buy").gameObject, "Background", "Buy");
		Kit.Sprite(Kit.Button(root, plane1, "Return1").gameObject, "Background", "Return1");

		fail.leadUpAttPrefab = LeadUpAttPrefab();
		Kit.FillPlaceholders(root);
		return root;
	}
}
