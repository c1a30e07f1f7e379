using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The loading screen: the turning spinner (load), the dimmed backdrop (black), the tip label
	/// and its ten tips; the start button and the remaining art are blank.
	/// </summary>
	public static GameObject LoadingPrefab()
	{
		GameObject root = EngineHost.NewPrefab("Loading");
		Loading loading = root.AddComponent<Loading>();
		loading.load = Kit.Sprite(root, "load", "load").transform;
		loading.black = Kit.Texture(root, "black");
		loading.textLabel = Kit.Label(root, "tip", string.Empty);
		for (int i = 0; i < loading.textString.Length; i++)
		{
			loading.textString[i] = "Tip " + (i + 1);
		}
		loading.startObj = Kit.Button(root, "Start").gameObject;
		loading.startObj.SetActive(false);
		Kit.FillPlaceholders(root);
		return root;
	}
}
