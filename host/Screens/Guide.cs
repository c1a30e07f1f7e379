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

		TweenPosition move = Kit.Tween<TweenPosition>(root, root, "fingerMove", 1.5f, null);
		move.from = new Vector3(-150f, -200f, 0f);
		move.to = new Vector3(150f, -200f, 0f);
		move.style = UITweener.Style.PingPong;
		move.enabled = true;
		Kit.Texture(root, "fingerMove/finger");
		guide.fingerMove = move.gameObject;
		guide.fingerMove.SetActive(false);

		TweenPosition up = Kit.Tween<TweenPosition>(root, root, "fingerUp", 0.5f, null);
		up.style = UITweener.Style.PingPong;
		up.enabled = true;
		Kit.Texture(root, "fingerUp/finger");
		guide.fingerUp = up.gameObject;
		guide.fingerUp.SetActive(false);

		TweenPosition bomb = Kit.Tween<TweenPosition>(root, root, "fingerBomb", 0.5f, null);
		bomb.style = UITweener.Style.PingPong;
		bomb.enabled = true;
		Kit.Texture(root, "fingerBomb/finger");
		guide.fingerBomb = bomb;
		bomb.gameObject.SetActive(false);

		Kit.FillPlaceholders(root);
		return root;
	}
}
