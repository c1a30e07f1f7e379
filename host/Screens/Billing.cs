using UnityEngine;

static partial class Screens
{
	/// <summary>Minimal prefab: the Billing script on "Billing_new2", its references filled with placeholders.</summary>
	public static GameObject BillingPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Billing_new2");
		Billing script = root.AddComponent<Billing>();
		Kit.FillPlaceholders(root);
		return root;
	}
}
