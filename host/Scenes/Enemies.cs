using UnityEngine;

/// <summary>
/// Enemy prefabs as the level scripts use them: planes (NpcPlane01) brought in by spawn points
/// (CreatePlane with a PlanePath and a FlowerAttribute), ground guns (NpcBattery), the bombing
/// site (BuildRay) and the bosses (Boss01, Boss04, Boss05 with BoxCollision parts). Enemies sit
/// on layer 8, which the player's bomb rays hit.
/// </summary>
public static class Enemies
{
	public const int Layer = 8;

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>An enemy plane: kind 0..3 is its enemy id, health and model.</summary>
	public static GameObject Plane(int kind)
	{
		return Kit.Prefab("NpcPlane" + kind, delegate
		{
			GameObject root = EngineHost.NewPrefab("NpcPlane0" + (kind + 1));
			root.layer = Layer;
			root.tag = "NpcPlaneTag";
			Box(root, new Vector3(6f, 3f, 6f), true);
			NpcPlane01 p = root.AddComponent<NpcPlane01>();
			p.id = kind;
			p.maxBlood = 30 + 20 * kind;
			p.myRender = new MeshRenderer[] { Effects.Body(root, "npc" + kind) };
			p.mat = Effects.Mats("npc" + kind);
			p.explosion = Effects.Explosion();
			p.bullet = Effects.EnemyBullet();
			p.bulletPos = new Transform[] { Kit.Child(root, "Muzzle").transform };
			Effects.Decal(root, "Shadow", "shadow");
			p.shadow = root.transform.Find("Shadow");
			p.axi = new Transform[] { Kit.Child(root, "Wheel").transform };
			Kit.Add<Rotate>(root, "Propeller");
			p.reward = Planes.RewardPrefab();
			return root;
		});
	}

	/// <summary>
	/// A formation: spawn points that each wait createTime, then bring a plane that flies the
	/// path. Its position is the offset from the spawner; heading in (toward the player) or out.
	/// </summary>
	public static Transform Formation(int path, int kind, bool headingIn)
	{
		string key = "Formation" + path + kind + headingIn;
		return Kit.Prefab(key, delegate
		{
			GameObject root = EngineHost.NewPrefab(key);
			float side = path % 2 == 0 ? -1f : 1f;
			root.transform.localPosition = headingIn ? new Vector3(16f * side, -30f, 45f) : new Vector3(18f * side, -30f, -12f);
			root.transform.localRotation = headingIn ? Quaternion.Euler(0f, 180f, 0f) : Quaternion.identity;
			for (int i = 0; i < 3; i++)
			{
				GameObject point = Kit.Child(root, "Point" + i);
				point.transform.localPosition = new Vector3((i - 1) * 7f, 0f, Mathf.Abs(i - 1) * -5f);
				CreatePlane cp = point.AddComponent<CreatePlane>();
				cp.planePrefab = Plane(kind).transform;
				cp.createTime = 0.4f * i;
				FlowerAttribute f = point.AddComponent<FlowerAttribute>();
				f.intervalTime = 2f;
				f.enabled = false;
				PlanePath pp = AddPath(point, path);
				pp.moveSpeed = headingIn ? 10f : 14f;
				pp.enabled = false;
			}
			return root;
		}).transform;
	}

	static PlanePath AddPath(GameObject go, int path)
	{
		switch (path)
		{
			case 1: return go.AddComponent<Path01>();
			case 2: return go.AddComponent<Path02>();
			case 3: return go.AddComponent<Path03>();
			case 4: return go.AddComponent<Path04>();
			default: return go.AddComponent<Path05>();
		}
	}

	/// <summary>A ground gun on go: turning (GunRotate on its turret) or aiming at the player.</summary>
	public static void Battery(GameObject go, bool lookAtPlayer)
	{
		go.layer = Layer;
		Box(go, new Vector3(6f, 4f, 6f), false);
		NpcBattery b = go.AddComponent<NpcBattery>();
		b.id = lookAtPlayer ? 5 : 4;
		b.maxBlood = 50;
		b.isLookPC = lookAtPlayer;
		b.myRender = new MeshRenderer[] { Effects.Body(go, "battery") };
		b.mat = Effects.Mats("battery");
		b.explosion = Effects.Explosion();
		b.smoke = Effects.Smoke();
		b.reward = Planes.RewardPrefab();
		GameObject gun = Kit.Child(go, "GunAxis");
		gun.transform.localPosition = new Vector3(0f, 2f, 0f);
		gun.AddComponent<GunRotate>();
		b.gunAxis = gun.transform;
		FlowerAttribute f = Kit.Add<FlowerAttribute>(gun, "Muzzle");
		f.bullet = Effects.EnemyBullet();
		f.intervalTime = 2.5f;
	}

	/// <summary>The bombing site on go: armed between the rig's TriggerEnter and TriggerExit volumes.</summary>
	public static void Site(GameObject go)
	{
		Box(go, new Vector3(10f, 6f, 10f), false);
		BuildRay br = go.AddComponent<BuildRay>();
		br.enabled = false;
		br.bombPrefab = Kit.Prefab("Missile", delegate { return EngineHost.NewPrefab("Missile"); });
		br.smoke02 = Effects.Smoke();
		br.goldPrefab = Planes.GoldPrefab();
		Effects.Body(Kit.Child(go, "Object08"), "building");
	}

	static Transform Muzzle(GameObject parent, string path)
	{
		GameObject go = Kit.Child(parent, path);
		go.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		return go.transform;
	}

	static FlowerAttribute Gun(GameObject parent, string path, float interval)
	{
		GameObject go = Muzzle(parent, path).gameObject;
		FlowerAttribute f = go.AddComponent<FlowerAttribute>();
		f.bullet = Effects.EnemyBullet();
		f.intervalTime = interval;
		f.enabled = false;
		return f;
	}

	static void Arm(Boss b, GameObject go, int blood)
	{
		b.maxBlood = blood;
		b.myRender = new MeshRenderer[] { Effects.Body(go, "boss") };
		b.mat = Effects.Mats("boss");
		b.explosion = Effects.Explosion();
		b.explosionPos = go.transform;
		b.smoke = Effects.Smoke();
		b.reward = Planes.GoldPrefab();
	}

	/// <summary>A boss part: BoxCollision reporting MyDead to the boss, with its own gun.</summary>
	static GameObject Part(GameObject boss, string path, Vector3 at, FlowerAttribute[] flowers, int i)
	{
		GameObject go = Kit.Child(boss, path);
		go.transform.localPosition = at;
		Box(go, new Vector3(6f, 4f, 6f), false);
		BoxCollision bc = go.AddComponent<BoxCollision>();
		bc.messageObj = boss.transform;
		bc.maxBlood = 1200;
		bc.myRender = new MeshRenderer[] { Effects.Body(go, "part") };
		bc.mat = Effects.Mats("part");
		bc.explosion = Effects.Explosion();
		flowers[i] = go.AddComponent<FlowerAttribute>();
		flowers[i].bullet = Effects.EnemyBullet();
		flowers[i].bulletPos = new Transform[] { Muzzle(go, "Muzzle") };
		flowers[i].intervalTime = 1.2f;
		flowers[i].enabled = false;
		return go;
	}

	/// <summary>
	/// Boss01: "Boss" (layer 8) under an animated parent that flies with the camera; a gun and a
	/// fire stream turned toward the player, lightning between its wings.
	/// </summary>
	public static Transform Boss01()
	{
		return Kit.Prefab("Boss01", delegate
		{
			GameObject root = EngineHost.NewPrefab("Boss01");
			root.transform.localPosition = new Vector3(0f, Levels.Height - 25f, 22f);
			Animation anim = root.AddComponent<Animation>();
			anim.playAutomatically = false;
			string[] names = { "idle", "idle0", "idle1" };
			float[] lengths = { 7f, 6f, 3f };
			for (int i = 0; i < names.Length; i++)
			{
				AnimationClip c = new AnimationClip();
				c.name = names[i];
				c.length = lengths[i];
				anim.AddClip(c, names[i]);
			}
			GameObject boss = Kit.Child(root, "Boss");
			boss.layer = Layer;
			Box(boss, new Vector3(20f, 4f, 10f), false);
			Boss01 b = boss.AddComponent<Boss01>();
			Arm(b, boss, 2500);
			b.parent = root.transform;
			b.flower = new FlowerAttribute[] { Gun(boss, "Gun", 0.6f) };
			b.fireParticle = Effects.FireStream(boss, "Fire");
			b.fireParticle.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			Transform l = Kit.Child(boss, "WingL").transform;
			Transform r = Kit.Child(boss, "WingR").transform;
			l.localPosition = new Vector3(-8f, 0f, 0f);
			r.localPosition = new Vector3(8f, 0f, 0f);
			Effects.Lightning(boss, "Lightning", l, r);
			SequenceMap flame = Kit.Add<SequenceMap>(boss, "Flame");
			flame.h = 4;
			flame.l = 4;
			flame.material = Effects.Body(flame.gameObject, "flame").sharedMaterial;
			return root;
		}).transform;
	}

	/// <summary>
	/// Boss04: a ground fortress that comes in from the left (turned about, so its left is the
	/// world's right) once the camera has stopped; its three turrets are its parts.
	/// </summary>
	public static Transform Boss04()
	{
		return Kit.Prefab("Boss04", delegate
		{
			GameObject root = EngineHost.NewPrefab("Boss04");
			root.transform.localPosition = new Vector3(-60f, 5f, 70f);
			root.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			Boss04 b = root.AddComponent<Boss04>();
			Arm(b, root, 300);
			b.flower = new FlowerAttribute[3];
			b.obj = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				b.obj[i] = Part(root, "Turret" + i, new Vector3((i - 1) * 10f, 2f, 0f), b.flower, i);
				b.obj[i].AddComponent<GunRotate>();
			}
			return root;
		}).transform;
	}

	/// <summary>
	/// Boss05: comes down the screen, four guarded parts (BoxCollision) first; after the fourth
	/// part falls its core (layer 8) can be hit.
	/// </summary>
	public static Transform Boss05()
	{
		return Kit.Prefab("Boss05", delegate
		{
			GameObject root = EngineHost.NewPrefab("Boss05");
			root.transform.localPosition = new Vector3(0f, Levels.Height - 30f, 45f);
			Box(root, new Vector3(16f, 4f, 12f), false);
			Boss05 b = root.AddComponent<Boss05>();
			Arm(b, root, 2000);
			b.flower = new FlowerAttribute[5];
			b.obj = new GameObject[4];
			Vector3[] at = { new Vector3(-10f, 0f, 4f), new Vector3(10f, 0f, 4f), new Vector3(-10f, 0f, -4f), new Vector3(10f, 0f, -4f) };
			for (int i = 0; i < 4; i++)
			{
				b.obj[i] = Part(root, "Part" + i, at[i], b.flower, i);
			}
			b.flower[4] = Gun(root, "Core", 3f);
			b.rotationAxis = new Transform[] { Kit.Child(root, "Axis").transform };
			Effects.Lightning(root, "Lightning", b.obj[0].transform, b.obj[1].transform);
			return root;
		}).transform;
	}
}
