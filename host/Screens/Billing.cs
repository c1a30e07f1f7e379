using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The purchase dialog "Billing_new2": state1 holds the offers of BillingState 0/2 (BG), and of
	/// 3 (BG2 or BG3 by packageStates); state2 the level unlock of BillingState 1. Buttons Buy,
	/// back (to the shop) and back1 (close).
	/// </summary>
	public static GameObject BillingPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Billing_new2");
		Billing billing = root.AddComponent<Billing>();
		billing.titleText = Kit.Label(root, "title", "");
		billing.state1 = Kit.Child(root, "state1");
		billing.BG = Kit.Child(billing.state1, "BG");
		Kit.Label(billing.BG, "offer", "钻166必杀6僚机6 = 15元");
		billing.BG2 = Kit.Child(billing.state1, "BG2");
		Kit.Label(billing.BG2, "offer", "钻266必杀6僚机6 = 20元");
		billing.BG3 = Kit.Child(billing.state1, "BG3");
		Kit.Label(billing.BG3, "offer", "钻石366必杀9僚机9 = 29元");
		billing.state2 = Kit.Child(root, "state2");
		Kit.Label(billing.state2, "offer", "解锁关卡 = 6元");
		billing.label = new GameObject[0];
		Kit.Button(root, "Buy");
		Kit.Button(root, "back");
		Kit.Button(root, "back1");
		Kit.FillPlaceholders(root);
		return root;
	}
}
