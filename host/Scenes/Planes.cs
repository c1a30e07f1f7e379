using UnityEngine;

/// <summary>
/// The four player planes' data for PCManager.pc, with placeholder plane, bomb and wingman
/// prefabs (completed with the levels).
/// </summary>
public static partial class Planes
{
	public static PC[] Data()
	{
		PC[] pc = new PC[4];
		for (int i = 0; i < pc.Length; i++)
		{
			PC p = new PC();
			p.fireAtt = 5 + i;
			p.dodgeAtt = 5 + i;
			p.armorAtt = 5 + i;
			p.dodge = 5;
			p.fireAttFull = 10;
			p.dodgeAttFull = 10;
			p.armorAttFull = 10;
			p.fullDiamond = new int[] { 10, 40, 60, 100 }[i];
			p.Damonds = new int[] { 2 * (i + 1), 4 * (i + 1), 6 * (i + 1), 8 * (i + 1), 10 * (i + 1), 12 * (i + 1) };
			p.attUpCoins = new int[] { 2000 * (i + 1), 4000 * (i + 1), 6000 * (i + 1), 8000 * (i + 1) };
			p.PCPrefab = PlanePrefab(i).transform;
			p.PCSkillPrefab = SkillPrefab(i);
			p.Wingman = WingmanPrefab(i).transform;
			p.winmanMat = new Material(Shader.Find("Wingman"));
			pc[i] = p;
		}
		return pc;
	}

	public static GameObject PlanePrefab(int i)
	{
		return Kit.Prefab("Plane" + i, delegate
		{
			GameObject root = EngineHost.NewPrefab("Plane0" + (i + 1));
			root.AddComponent<PlaneCtrl>();
			Kit.FillPlaceholders(root);
			return root;
		});
	}

	public static GameObject SkillPrefab(int i)
	{
		return Kit.Prefab("Skill", delegate
		{
			GameObject root = EngineHost.NewPrefab("Skill01");
			root.AddComponent<Skill01>();
			Kit.FillPlaceholders(root);
			return root;
		});
	}

	public static GameObject WingmanPrefab(int i)
	{
		return Kit.Prefab("Wingman", delegate
		{
			GameObject root = EngineHost.NewPrefab("Wingman");
			root.AddComponent<PlaneCtrl>();
			Kit.FillPlaceholders(root);
			return root;
		});
	}

	/// <summary>A blank prefab for the effects PCManager spawns (explosion, miss, shield).</summary>
	public static GameObject Blank(string name)
	{
		return Kit.Prefab(name, delegate { return EngineHost.NewPrefab(name); });
	}
}
