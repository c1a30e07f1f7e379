using UnityEngine;

/// <summary>
/// The level scenes "GameScene01" to "GameScene09" and the empty "Null" scene, as builders: the
/// Control rig carrying the game camera forward, the enemy parents UIManager.Init looks up by tag
/// (PlaneTag under the rig, TankTag holding the streamed ground), the spawners, the ground guns
/// and bombing sites on the ground pieces, and the level's boss.
/// </summary>
public static partial class Levels
{
	public const int Count = 9;
	public const float Height = 100f;
	public const float SegmentLength = 100f;

	public static void Register()
	{
		for (int i = 1; i <= Count; i++)
		{
			int level = i;
			EngineHost.RegisterScene("GameScene0" + level, delegate { BuildLevel(level); });
		}
		EngineHost.RegisterScene("Null", BuildNull);
	}

	/// <summary>Seconds before the boss: level 1 at 60, each level 10 more.</summary>
	public static float BossTime(int level)
	{
		return 50f + 10f * level;
	}

	/// <summary>Levels 1 to 3 end with Boss01, 4 to 6 with Boss04, 7 to 9 with Boss05.</summary>
	public static Transform Boss(int level)
	{
		return level <= 3 ? Enemies.Boss01() : level <= 6 ? Enemies.Boss04() : Enemies.Boss05();
	}

	static void BuildLevel(int level)
	{
		GameObject control = new GameObject("Control");
		control.tag = "Control";
		control.transform.position = new Vector3(0f, Height, 0f);
		control.AddComponent<Control>().moveSpeed = 6f;
		GameObject cam = Kit.Child(control, "Main Camera");
		cam.tag = "MainCamera";
		cam.transform.localRotation = Quaternion.Euler(70f, 0f, 0f);
		cam.AddComponent<Camera>();
		Rig(control, "TriggerEnter", 90f);
		Rig(control, "TriggerExit", -110f);
		Effects.Scroll(control, "Clouds").transform.localPosition = new Vector3(0f, -20f, 20f);

		GameObject terrain = Kit.Child(control, "Terrain");
		terrain.transform.localPosition = new Vector3(0f, -50f, 20f);
		BoxCollider ground = terrain.AddComponent<BoxCollider>();
		ground.size = new Vector3(300f, 10f, 200f);
		ground.isTrigger = true;
		TerrainCollision tc = terrain.AddComponent<TerrainCollision>();
		tc.destroyParticle = Effects.Explosion();
		tc.destroyParticle1 = Effects.Explosion();

		GameObject planes = Kit.Child(control, "NpcPlanes");
		planes.tag = "PlaneTag";

		NpcCreate nc = Kit.Add<NpcCreate>(control, "NpcCreate");
		int kind = (level - 1) / 3;
		nc.planeList = new Transform[] { Enemies.Formation(1, kind, false), Enemies.Formation(3, kind, false), Enemies.Formation(5, kind, false) };
		nc.planeList1 = new Transform[] { Enemies.Formation(2, kind + 1, true), Enemies.Formation(4, kind, true) };
		float bossTime = BossTime(level);
		nc.time = Gaps(bossTime - 10f, 6f, 2f);
		nc.time1 = Gaps(bossTime - 10f, 8f, 5f);
		nc.bossTime = bossTime;
		nc.boss = Boss(level);
		nc.bloodObj = Planes.PropPrefab(1);
		if (level == Count)
		{
			NpcCreate1 endless = Kit.Add<NpcCreate1>(control, "NpcCreate1");
			endless.planeList = new Transform[] { Enemies.Formation(1, 3, false) };
			endless.planeList1 = new Transform[] { Enemies.Formation(2, 3, true) };
		}

		GameObject tanks = new GameObject("NpcTanks");
		tanks.tag = "TankTag";
		GeomorphicCycle gc = tanks.AddComponent<GeomorphicCycle>();
		gc.cycle1 = new Cycle[] { Piece(Segment(0)), Piece(Segment(1)) };
		gc.cycle2 = new Cycle[] { Piece(Segment(0)), Piece(Segment(1)), Piece(Segment(2)) };
		Transform first = Object.Instantiate(Segment(2)) as Transform;
		first.parent = tanks.transform;
		first.localPosition = Vector3.zero;
		Planes.BuildPlayerPart(level);
	}

	/// <summary>One of the rig's volumes that the ground pieces, guns and sites meet (by tag).</summary>
	static void Rig(GameObject control, string tag, float z)
	{
		GameObject go = Kit.Child(control, tag);
		go.tag = tag;
		go.transform.localPosition = new Vector3(0f, -Height, z);
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(200f, 40f, 2f);
		c.isTrigger = true;
	}

	/// <summary>Waits before each spawn, filling total seconds: the first after first, then every gap.</summary>
	static float[] Gaps(float total, float gap, float first)
	{
		int n = 1 + (int)((total - first) / gap);
		float[] t = new float[n];
		for (int i = 0; i < n; i++)
		{
			t[i] = i == 0 ? first : gap;
		}
		return t;
	}

	static Cycle Piece(Transform obj)
	{
		Cycle c = new Cycle();
		c.obj = obj;
		c.length = SegmentLength;
		return c;
	}

	/// <summary>
	/// A ground piece: Collision hands the rig's volumes to GeomorphicCycle; guns (a turning one
	/// and a tank that aims), a bombing site on piece 1, a river whose texture flows, a convoy.
	/// </summary>
	public static Transform Segment(int k)
	{
		string key = "Ground" + k;
		return Kit.Prefab(key, delegate
		{
			GameObject root = EngineHost.NewPrefab(key);
			BoxCollider c = root.AddComponent<BoxCollider>();
			c.center = new Vector3(0f, 0f, SegmentLength / 2f);
			c.size = new Vector3(200f, 2f, SegmentLength);
			root.AddComponent<Collision>();
			Enemies.Battery(At(root, "Battery", -15f + 10f * k, 30f), false);
			Enemies.Battery(At(root, "Tank", 12f, 70f - 10f * k), true);
			if (k == 1)
			{
				Enemies.Site(At(root, "Site", 0f, 50f));
			}
			Effects.Scroll(root, "River").transform.localPosition = new Vector3(-30f, 0f, 50f);
			Kit.Add<Move>(At(root, "Convoy", 30f, 10f), "Truck").moveSpeed = 2f;
			Effects.Decal(root, "Crater", "crater");
			return root;
		}).transform;
	}

	static GameObject At(GameObject parent, string name, float x, float z)
	{
		GameObject go = Kit.Child(parent, name);
		go.transform.localPosition = new Vector3(x, 0f, z);
		return go;
	}

	static void BuildNull()
	{
	}
}
