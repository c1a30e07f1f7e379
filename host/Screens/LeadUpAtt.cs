/*
 * Builds the upgrade offer as a LeadUpAtt component on the root, wiring its fields to sprites,
 * labels and buttons that the Kit helpers create at slash-separated paths. The attribute panel
 * starts at its slide's from position. Each of its three rows is built in one loop into local
 * arrays, which are then copied into the numbered fields 01..03.
 */
using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The upgrade offer GameFail opens on Return: the plane's name sprites, gold and diamonds,
	/// Buy (slides in AddAttPanel, whose tween reports to AnimaFinish) and Return; in the panel
	/// three rows of UpGrade0N and PowerfulUpgradeN (five level sprites, max mark, price labels;
	/// each button's sprite sits on the button's collider), Pay and the hidden Return1.
	/// </summary>
	public static GameObject LeadUpAttPrefab()
	{
		return Kit.Prefab("LeadUpAtt", delegate
		{
			GameObject root = EngineHost.NewPrefab("LeadUpAtt");
			LeadUpAtt up = root.AddComponent<LeadUpAtt>();
			Kit.Add<UITexture>(root, "bg");
			// Four plane entries with two name sprites each; the art name joins both indices, so
			// plane 2's second sprite sits at "PlaneName2/Sprite1" with art "name21".
			up.planeName = new Name[4];
			for (int i = 0; i < up.planeName.Length; i++)
			{
				up.planeName[i] = new Name();
				up.planeName[i].name = new UISprite[2];
				for (int j = 0; j < 2; j++)
				{
					up.planeName[i].name[j] = Kit.Sprite(root, "PlaneName" + i + "/Sprite" + j, "name" + i + j);
				}
			}
			up.coinsLabel = Kit.Label(root, "Coins/Label", "c0");
			up.diamondLabel = Kit.Label(root, "Diamond/Label", "d0");
			Kit.Sprite(Kit.Button(root, "Buy").gameObject, "Background", "Buy");
			Kit.Sprite(Kit.Button(root, "Return").gameObject, "Background", "Return");

			up.addattPanel = Kit.Tween<TweenPosition>(root, root, "AddAttPanel", 0.3f, "AnimaFinish");
			up.addattPanel.from = new Vector3(0f, -800f, 0f);
			up.addattPanel.to = Vector3.zero;
			GameObject panel = up.addattPanel.gameObject;
			// Placing the panel at the tween's from value, (0,-800,0), makes the panel start where
			// the slide begins.
			panel.transform.localPosition = up.addattPanel.from;
			up.payObj = Kit.Button(root, panel, "Pay").gameObject;
			Kit.Sprite(up.payObj, "Background", "Pay");
			up.addAttButton = new GameObject[3];
			UISprite[][] levels = new UISprite[3][];
			UISprite[] max = new UISprite[3];
			UISprite[][] buttons = new UISprite[3][];
			UILabel[] prices = new UILabel[3];
			UILabel[] fullPrices = new UILabel[3];
			for (int k = 0; k < 3; k++)
			{
				GameObject row = Kit.Child(panel, "Att0" + (k + 1));
				// Rows are Att01..Att03, stacked 100 apart: k=0 at y 100, k=1 at 0, k=2 at -100.
				row.transform.localPosition = new Vector3(0f, 100f - 100f * k, 0f);
				levels[k] = new UISprite[5];
				for (int i = 0; i < 5; i++)
				{
					levels[k][i] = Kit.Sprite(row, "Level" + i, "level");
				}
				max[k] = Kit.Sprite(row, "Max", "max");
				GameObject upOne = Kit.Button(root, row, "UpGrade0" + (k + 1)).gameObject;
				GameObject upAll = Kit.Button(root, row, "PowerfulUpgrade" + (k + 1)).gameObject;
				up.addAttButton[k] = upOne;
				// Each row's sprite pair is ordered as [upgrade one, upgrade all].
				buttons[k] = new UISprite[] { Kit.Sprite(upOne, "Background", "up"), Kit.Sprite(upAll, "Background", "upAll") };
				prices[k] = Kit.Label(upOne, "Label", string.Empty);
				fullPrices[k] = Kit.Label(upAll, "Label", string.Empty);
			}
			// Only the first row's upgrade-all button is kept here, found by the path the loop
			// created at k=0.
			up.PowerfulUpgradeObj = Kit.Child(panel, "Att01/PowerfulUpgrade1");
			up.upSprite01 = levels[0];
			up.upSprite02 = levels[1];
			up.upSprite03 = levels[2];
			up.max01 = max[0];
			up.max02 = max[1];
			up.max03 = max[2];
			up.addAttButton01 = buttons[0];
			up.addAttButton02 = buttons[1];
			up.addAttButton03 = buttons[2];
			up.upLabel01 = prices[0];
			up.upLabel02 = prices[1];
			up.upLabel03 = prices[2];
			up.upFullLabel01 = fullPrices[0];
			up.upFullLabel02 = fullPrices[1];
			up.upFullLabel03 = fullPrices[2];
			up.return1 = Kit.Child(panel, "Return1");
			// The Return1 button is created under its holder, and the holder is then hidden, so
			// the button starts inactive along with it.
			Kit.Sprite(Kit.Button(root, up.return1, "Return1").gameObject, "Background", "Return1");
			up.return1.SetActive(false);
			Kit.FillPlaceholders(root);
			return root;
		});
	}
}
