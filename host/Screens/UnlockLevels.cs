using UnityEngine;

static partial class Screens
{
	/// <summary>
	/// The unlock-all-levels offer (UIManager.unlockLevelsObj): obj holds the four textures that
	/// take StreamingAssets/unlockLevels/*.png (the two flashing unlock buttons, the close mark and
	/// the picture), with the unlock and close buttons.
	/// </summary>
	public static GameObject UnlockLevelsPrefab()
	{
		GameObject root = EngineHost.NewPrefab("UnlockLevels");
		UnlockLevels u = root.AddComponent<UnlockLevels>();
		u.obj = Kit.Child(root, "obj");
		u.unlock = new UITexture[4];
		u.unlock[3] = Kit.Texture(u.obj, "picture");
		GameObject unlock = Kit.Button(root, u.obj, "unlock").gameObject;
		u.unlock[0] = Kit.Texture(unlock, "unlock1");
		u.unlock[1] = Kit.Texture(unlock, "unlock");
		u.unlock[2] = Kit.Texture(Kit.Button(root, u.obj, "close").gameObject, "X");
		Kit.FillPlaceholders(root);
		return root;
	}
}
