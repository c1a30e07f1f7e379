using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The tutorial dialog (UISTATE.Guide, found as "Guide(Clone)"): the dimming bg, the text box
	/// "rect" that takes the Next tap, with the typed label and the next arrow; the finger that
	/// sweeps left and right (the plane follows its x), the finger that points at the weapon menu
	/// and the one that points at the bomb.
	/// </summary>
	public static GameObject GuidePrefab()
	{
		GameObject root = EngineHost.NewPrefab("Guide");
		Guide guide = root.AddComponent<Guide>();

		guide.bg = Kit.Texture(root, "bg").gameObject;
		guide.bg.SetActive(false);

		MyUIButton box = Kit.Button(root, "rect");
		box.functionName = "Next";
		guide.rectPositon = box.transform;
		Kit.Texture(root, "rect/box");
		guide.guideLabel = Kit.Label(root, "rect/label", string.Empty);
		guide.next = Kit.Texture(root, "rect/next");

		TweenPosition move = Finger(root, "fingerMove", 1.5f);
		move.from = new Vector3(-150f, -200f, 0f);
		move.to = new Vector3(150f, -200f, 0f);
		guide.fingerMove = move.gameObject;
		guide.fingerUp = Finger(root, "fingerUp", 0.5f).gameObject;
		guide.fingerBomb = Finger(root, "fingerBomb", 0.5f);

		Kit.FillPlaceholders(root);
		return root;
	}

	/// <summary>A hidden finger that moves back and forth (a ping-pong tween) under the Guide root.</summary>
	static TweenPosition Finger(GameObject root, string name, float duration)
	{
		TweenPosition t = Kit.Tween<TweenPosition>(root, root, name, duration, null);
		t.style = UITweener.Style.PingPong;
		t.enabled = true;
		Kit.Texture(root, name + "/finger");
		t.gameObject.SetActive(false);
		return t;
	}
}
