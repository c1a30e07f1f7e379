/*
 * Builds the hangar "SelectPlane_new" and wires a SelectPlane component's fields to it. One loop
 * creates each of the four fighters' objects: model anchor, two name sprites, number tween and
 * ring button. A second loop creates the three attribute bars, in the order fire, dodge, armor. A
 * third loop creates the attribute panel's three upgrade rows, and its local arrays are then
 * copied into the numbered fields 01..03. The panel starts at its slide's from position, with its
 * dimming sprite and blocking collider disabled.
 */
using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The hangar: four fighters (blueRing1..4 and the arrows), their name art, numbers, models
	/// under pcPosition and attribute bars; Buy (buy or upgrade), Deblocking, Confirm (the fade of
	/// StartTexture, then SelectLevels), Return, Pay and package; the attribute panel
	/// (AddAttPanel/AddAttPanel, sliding in and reporting to AnimaFinish) with UpGrade01..03,
	/// PowerfulUpgrade1..3, the pips, prices and Return1.
	/// </summary>
	public static GameObject SelectPlanePrefab()
	{
		GameObject root = EngineHost.NewPrefab("SelectPlane_new");
		SelectPlane sp = root.AddComponent<SelectPlane>();
		sp.panel = Kit.Child(root, "panel").transform;
		sp.coinsLabel = Kit.Label(root, "Gold/Label", "c0");
		sp.diamondLabel = Kit.Label(root, "Diamond/Label", "d0");
		sp.labelPlane = Kit.Label(root, "labelPlane", string.Empty);

		GameObject pcPosition = Kit.Child(root, "pcPosition");
		sp.pcPosition = pcPosition.transform;
		sp.pcRotation = new Transform[4];
		sp.planeName = new Name[4];
		sp.pcNum = new TweenPosition[4];
		for (int i = 0; i < 4; i++)
		{
			// Index i maps to anchor Plane0(i+1), so i=0 is Plane01.
			sp.pcRotation[i] = Kit.Child(pcPosition, "Plane0" + (i + 1)).transform;
			sp.planeName[i] = new Name();
			// Art names are "name"+i and "name"+i+"b", so fighter 2 uses name2 and name2b. Both
			// start with fillAmount 0.
			sp.planeName[i].name = new UISprite[] { Kit.Sprite(root, "planeName/" + i + "/name0", "name" + i), Kit.Sprite(root, "planeName/" + i + "/name1", "name" + i + "b") };
			sp.planeName[i].name[0].fillAmount = 0f;
			sp.planeName[i].name[1].fillAmount = 0f;
			GameObject num = Kit.Sprite(root, "pcNum/" + (i + 1), "num" + (i + 1)).gameObject;
			// The first number sits at x 0 and the other three at x 5.
			num.transform.localPosition = new Vector3(i == 0 ? 0f : 5f, 0f, 0f);
			// Each number's tween is found by the same path the sprite was made at, "pcNum/1" to
			// "pcNum/4".
			sp.pcNum[i] = Kit.Tween<TweenPosition>(root, root, "pcNum/" + (i + 1), 0.3f, null);
			Kit.Button(root, "rings/blueRing" + (i + 1));
		}
		sp.selectRing = Kit.Sprite(root, "rings/selectRing", "ring").transform;
		Kit.Button(root, "HintArrowsL");
		Kit.Button(root, "HintArrowsR");

		// This order fixes the index meaning of bars, shine and pips: 0 fire, 1 dodge, 2 armor.
		string[] att = { "fire", "dodge", "armor" };
		UISprite[] bars = new UISprite[3];
		sp.shine = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			bars[i] = Kit.Sprite(root, "attribute/" + att[i], att[i]);
			// With the Filled type, each bar's fillAmount sets how much of it is drawn.
			bars[i].type = UISprite.Type.Filled;
			sp.shine[i] = Kit.Sprite(bars[i].gameObject, "shine", "shine").transform;
		}
		sp.fire = bars[0];
		sp.dodge = bars[1];
		sp.armor = bars[2];

		Kit.Button(root, "Buy");
		// This sprite is created at a path under the Buy button made just above.
		sp.buySprite = Kit.Sprite(root, "Buy/Background", "goumai_1");
		sp.BuyButton = Kit.Sprite(root, "Buy/arrow", "arrow").gameObject;
		sp.Line = Kit.Sprite(root, "Buy/Line", "line");
		sp.Deblocking = Kit.Button(root, "Deblocking").gameObject;
		sp.deblockingBoxCollider = sp.Deblocking.GetComponent<BoxCollider>();
		sp.lockObj = Kit.Sprite(root, "lock", "lock").gameObject;
		sp.planePrice = Kit.Label(root, "lock/price", string.Empty);
		GameObject confirm = Kit.Button(root, "Confirm").gameObject;
		sp.continueBoxCollider = confirm.GetComponent<BoxCollider>();
		sp.Go = Kit.Sprite(confirm, "Go", "go").gameObject;
		sp.selectPlaneStart = Kit.Texture(confirm, "StartTexture");
		TweenScale scale = Kit.Tween<TweenScale>(root, confirm, "StartTexture", 0.5f, null);
		scale.to = new Vector3(1.2f, 1.2f, 1f);
		GameObject back = Kit.Button(root, "Return").gameObject;
		// Confirm sits at index 0 and Return at index 1.
		sp.buttonObj = new GameObject[] { confirm, back };
		Kit.Button(root, "Pay");
		Kit.Button(root, "package");

		GameObject attPanel = Kit.Child(root, "AddAttPanel/AddAttPanel");
		// The tween targets the same path as attPanel, and that object is then placed at its from
		// value, (0,-800,0).
		sp.attPanelTP = Kit.Tween<TweenPosition>(root, root, "AddAttPanel/AddAttPanel", 0.3f, "AnimaFinish");
		sp.attPanelTP.from = new Vector3(0f, -800f, 0f);
		sp.attPanelTP.to = Vector3.zero;
		attPanel.transform.localPosition = sp.attPanelTP.from;
		sp.attBlackSprite = Kit.Sprite(root, "AddAttPanel/black", "black");
		sp.attBlackSprite.enabled = false;
		// The collider sits on the same "black" object as the dimming sprite; both start disabled.
		sp.attBlockCollider = Kit.Add<BoxCollider>(root, "AddAttPanel/black");
		sp.attBlockCollider.enabled = false;
		sp.return1 = Kit.Child(root, "AddAttPanel/Return1");
		Kit.Button(root, sp.return1, "Return1");
		sp.addAttButton = new GameObject[3];
		// The three upgrade-all buttons are built under this one child, so toggling it shows or
		// hides all three together.
		sp.PowerfulUpgradeObj = Kit.Child(attPanel, "Powerful");
		sp.PowerfulUpgradeLabel = new UILabel[3];
		UISprite[][] pips = new UISprite[3][];
		UILabel[] prices = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			sp.addAttButton[i] = Kit.Button(root, attPanel, "UpGrade0" + (i + 1)).gameObject;
			prices[i] = Kit.Label(attPanel, "UpGrade0" + (i + 1) + "/price", string.Empty);
			Kit.Button(root, sp.PowerfulUpgradeObj, "PowerfulUpgrade" + (i + 1));
			sp.PowerfulUpgradeLabel[i] = Kit.Label(sp.PowerfulUpgradeObj, "PowerfulUpgrade" + (i + 1) + "/price", string.Empty);
			pips[i] = new UISprite[5];
			for (int j = 0; j < 5; j++)
			{
				// Pip paths join the attribute name and index, e.g. "dodgePips/3".
				pips[i][j] = Kit.Sprite(attPanel, att[i] + "Pips/" + j, "pip");
			}
		}
		sp.upSprite01 = pips[0];
		sp.upSprite02 = pips[1];
		sp.upSprite03 = pips[2];
		sp.upLabel01 = prices[0];
		sp.upLabel02 = prices[1];
		sp.upLabel03 = prices[2];
		// The six "full" sprites are separate from the three rows and are placed under "full/0" to
		// "full/5".
		sp.instensifyFullArrange = new UISprite[6];
		for (int i = 0; i < sp.instensifyFullArrange.Length; i++)
		{
			sp.instensifyFullArrange[i] = Kit.Sprite(attPanel, "full/" + i, "full");
		}

		sp.FunctionEnable = FunctionEnablePrefab();
		Kit.FillPlaceholders(root);
		return root;
	}
}
