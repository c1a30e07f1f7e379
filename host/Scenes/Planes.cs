using UnityEngine;

/// <summary>
/// What the player brings into a level: the four planes' data for PCManager.pc with their plane,
/// bomb and wingman prefabs, the shield, the pickups (Props, RandomProps) and the ObjectBuffer
/// pool the pickups are taken from.
/// </summary>
public static partial class Planes
{
	/// <summary>The project's layer of the player's plane (8 is the enemies' layer).</summary>
	public const int PCPlaneLayer = 9;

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
			p.Damonds = new int[] { 4 * (i + 1), 6 * (i + 1), 8 * (i + 1), new int[] { 4, 10, 20, 30 }[i], new int[] { 8, 30, 40, 70 }[i], 0 };
			p.attUpCoins = new int[] { 0, 8000 * (i + 1), 6000 * (i + 1), 4000 * (i + 1) };
			p.PCPrefab = PlanePrefab(i).transform;
			p.PCSkillPrefab = SkillPrefab(i);
			p.Wingman = WingmanPrefab(i).transform;
			p.winmanMat = new Material(Shader.Find("Wingman"));
			pc[i] = p;
		}
		return pc;
	}

	/// <summary>
	/// The player's plane: tag PCTag on the PCPlane layer with a trigger box (enemies, ray sites
	/// and pickups look for it), PlaneCtrl off until PCManager's initShoot, its body under
	/// "rotate", and three fire types of four level groups each.
	/// </summary>
	public static GameObject PlanePrefab(int i)
	{
		return Kit.Prefab("Plane" + i, delegate
		{
			GameObject root = EngineHost.NewPrefab("Plane0" + (i + 1));
			root.tag = "PCTag";
			root.layer = PCPlaneLayer;
			BoxCollider box = root.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(4f, 4f, 4f);
			Fly(root, i, 0.2f);
			return root;
		});
	}

	public static GameObject WingmanPrefab(int i)
	{
		return Kit.Prefab("Wingman" + i, delegate
		{
			GameObject root = EngineHost.NewPrefab("Wingman0" + (i + 1));
			Fly(root, i, 0.4f);
			PlayMusic music = root.AddComponent<PlayMusic>();
			music.Audio = new AudioClip();
			music.Audio.name = "wingman";
			return root;
		});
	}

	static void Fly(GameObject root, int plane, float interval)
	{
		PlaneCtrl ctrl = root.AddComponent<PlaneCtrl>();
		ctrl.enabled = false;
		GameObject rotate = Kit.Child(root, "rotate");
		rotate.AddComponent<PlaneRotation>();
		ctrl.rotate = rotate.transform;
		ctrl.myRender = new MeshRenderer[] { Kit.Add<MeshRenderer>(rotate, "body") };
		ctrl.mat = new Material[] { new Material(Shader.Find("Diffuse")), new Material(Shader.Find("Flash")) };
		ctrl.myRender[0].material = ctrl.mat[0];
		ctrl.fireType = new FireType[3];
		for (int t = 0; t < 3; t++)
		{
			FireType f = new FireType();
			f.fire01 = Group(root, t, 0, interval);
			f.fire02 = Group(root, t, 1, interval);
			f.fire03 = Group(root, t, 2, interval);
			f.fire04 = Group(root, t, 3, interval);
			ctrl.fireType[t] = f;
		}
	}

	/// <summary>
	/// One level group of a fire type: level n has n+1 muzzles. Type 0 fires straight ahead side
	/// by side, type 1 ahead and behind, type 2 in a fan to the sides.
	/// </summary>
	static FlowerAttribute[] Group(GameObject root, int type, int level, float interval)
	{
		GameObject go = Kit.Child(root, "fire/type" + type + "/fire0" + (level + 1));
		FlowerAttribute fa = go.AddComponent<FlowerAttribute>();
		fa.enabled = false;
		fa.bullet = BulletPrefab();
		fa.intervalTime = interval;
		fa.bulletPos = new Transform[level + 1];
		for (int k = 0; k <= level; k++)
		{
			GameObject pos = Kit.Child(go, "pos" + k);
			float side = k - level / 2f;
			if (type == 0)
			{
				pos.transform.localPosition = new Vector3(side, 0f, 2f);
			}
			else if (type == 1)
			{
				pos.transform.localPosition = new Vector3(side, 0f, k % 2 == 0 ? 2f : -2f);
				pos.transform.localRotation = Quaternion.Euler(0f, k % 2 == 0 ? 0f : 180f, 0f);
			}
			else
			{
				pos.transform.localPosition = new Vector3(side, 0f, 1f);
				pos.transform.localRotation = Quaternion.Euler(0f, side * 30f, 0f);
			}
			fa.bulletPos[k] = pos.transform;
		}
		return new FlowerAttribute[] { fa };
	}

	/// <summary>The player's shot: a flying effect (Move) that hits what it passes over (PCBullet), removed by ExploControl after 0.5 s.</summary>
	public static GameObject BulletPrefab()
	{
		return Kit.Prefab("PCBullet", delegate
		{
			GameObject root = EngineHost.NewPrefab("PCBullet");
			root.AddComponent<Move>().moveSpeed = 80f;
			root.AddComponent<PCBullet>();
			root.AddComponent<ExploControl>().ambientEmitters = new ExplosionPart[0];
			return root;
		});
	}

	/// <summary>The bomb: Skill01 sweeps its rays forward, Skill02 opens the pcSkill window.</summary>
	public static GameObject SkillPrefab(int i)
	{
		return Kit.Prefab("Skill", delegate
		{
			GameObject root = EngineHost.NewPrefab("Skill01");
			root.transform.position = new Vector3(0f, -30f, -20f);
			root.AddComponent<Skill01>();
			root.AddComponent<Skill02>();
			return root;
		});
	}

	public static GameObject ShieldPrefab()
	{
		return Kit.Prefab("Shield", delegate
		{
			GameObject root = EngineHost.NewPrefab("Shield");
			root.AddComponent<PlaneShield>();
			return root;
		});
	}

	/// <summary>
	/// A pickup of Props type 0 to 7 (blood 30, blood 70, fire type, fire up, wingman 0 and 1,
	/// gold, launched gold coin): five spinning parts, three fire renderers, a text effect.
	/// </summary>
	public static GameObject PropPrefab(int type)
	{
		return Kit.Prefab("Prop" + type, delegate
		{
			GameObject root = EngineHost.NewPrefab("Prop0" + type);
			root.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
			Props p = root.AddComponent<Props>();
			p.type = type;
			p.props = new Transform[5];
			for (int k = 0; k < p.props.Length; k++)
			{
				p.props[k] = Kit.Child(root, "part" + k).transform;
			}
			p.fireRender = new MeshRenderer[3];
			for (int k = 0; k < p.fireRender.Length; k++)
			{
				p.fireRender[k] = Kit.Add<MeshRenderer>(root, "fire" + k);
				p.fireRender[k].enabled = false;
			}
			p.textEffect = Kit.Prefab("PropText", delegate
			{
				GameObject t = EngineHost.NewPrefab("PropText");
				t.AddComponent<TexEffects>();
				return t;
			}).transform;
			p.Audio = new AudioClip();
			p.Audio.name = "prop";
			if (type == 7)
			{
				Rigidbody rb = root.AddComponent<Rigidbody>();
				rb.useGravity = false;
				rb.drag = 0.5f;
			}
			return root;
		});
	}

	/// <summary>The gold an enemy site drops (BuildRay.goldPrefab, a boss's reward): the launched coin.</summary>
	public static GameObject GoldPrefab()
	{
		return PropPrefab(7);
	}

	/// <summary>An enemy's reward: RandomProps picks one pickup from the pool (levels 1 to 5 leave out the wingmen).</summary>
	public static GameObject RewardPrefab()
	{
		return Kit.Prefab("RandomProps", delegate
		{
			GameObject root = EngineHost.NewPrefab("RandomProps");
			RandomProps r = root.AddComponent<RandomProps>();
			r.propObj = new GameObject[] { PropPrefab(0), PropPrefab(1), PropPrefab(2), PropPrefab(3), PropPrefab(6), PropPrefab(4), PropPrefab(5) };
			return root;
		});
	}

	/// <summary>
	/// The level's part of the player: the ObjectBuffer pool holding every pickup. Levels calls it
	/// while building a level scene.
	/// </summary>
	public static void BuildPlayerPart(int level)
	{
		GameObject pool = new GameObject("ObjectBuffer");
		pool.SetActive(false);
		ObjectBuffer ob = pool.AddComponent<ObjectBuffer>();
		ob.buffer = new Buffer[8];
		for (int t = 0; t < ob.buffer.Length; t++)
		{
			ob.buffer[t] = new Buffer();
			ob.buffer[t].prefab = PropPrefab(t);
			ob.buffer[t].bufferSize = t >= 6 ? 10 : 3;
		}
		pool.SetActive(true);
	}

	/// <summary>A blank prefab for the effects PCManager spawns (explosion, miss).</summary>
	public static GameObject Blank(string name)
	{
		return Kit.Prefab(name, delegate { return EngineHost.NewPrefab(name); });
	}
}
