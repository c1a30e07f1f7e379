using UnityEngine;

/// <summary>
/// The levels' effect prefabs as the scripts use them: explosions (ExploControl with War FX parts),
/// smoke, the enemies' particle fire, lightning, moving and flipbook textures.
/// </summary>
public static class Effects
{
	public static Material Mat(string name)
	{
		Material m = new Material(Shader.Find("Diffuse"));
		m.name = name;
		m.mainTexture = new Texture2D(256, 128);
		return m;
	}

	/// <summary>A mesh and renderer with its own material, as a model in the scene.</summary>
	public static MeshRenderer Body(GameObject go, string mat)
	{
		go.AddComponent<MeshFilter>().mesh = new Mesh();
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		r.sharedMaterial = Mat(mat);
		return r;
	}

	public static Material[] Mats(string name)
	{
		return new Material[] { Mat(name), Mat(name + "Red"), Mat(name + "Dead") };
	}

	static AnimationClip Clip(string name, float length)
	{
		AnimationClip c = new AnimationClip();
		c.name = name;
		c.length = length;
		return c;
	}

	/// <summary>ExploControl with a fire burst and a flash, each removing itself when done.</summary>
	public static GameObject Explosion()
	{
		return Kit.Prefab("Explosion01", delegate
		{
			GameObject root = EngineHost.NewPrefab("Explosion01");
			ExploControl ec = root.AddComponent<ExploControl>();
			ec.exploClip = new AudioClip();
			ec.exploClip.name = "explo";
			ec.ambientEmitters = new ExplosionPart[] { Part(ExploFire(), 0f, 0f), Part(ExploFlash(), 0.1f, 1f) };
			return root;
		});
	}

	static ExplosionPart Part(GameObject go, float delay, float yOffset)
	{
		ExplosionPart p = new ExplosionPart();
		p.gameObject = go;
		p.delay = delay;
		p.yOffset = yOffset;
		return p;
	}

	static GameObject ExploFire()
	{
		return Kit.Prefab("ExploFire", delegate
		{
			GameObject root = EngineHost.NewPrefab("ExploFire");
			ParticleEmitter pe = root.AddComponent<ParticleEmitter>();
			pe.oneShot = true;
			pe.minEmission = pe.maxEmission = 8;
			pe.minEnergy = 0.5f;
			pe.maxEnergy = 1f;
			pe.localVelocity = new Vector3(0f, 3f, 0f);
			ParticleSystem ps = root.AddComponent<ParticleSystem>();
			ps.loop = false;
			ps.duration = 0.3f;
			ps.startLifetime = 1f;
			root.AddComponent<WFX_AutoDestructShuriken>();
			root.AddComponent<WFX_Demo_RandomDir>();
			GameObject light = Kit.Child(root, "Light");
			light.AddComponent<Light>();
			light.AddComponent<WFX_LightFlicker>();
			return root;
		});
	}

	static GameObject ExploFlash()
	{
		return Kit.Prefab("ExploFlash", delegate
		{
			GameObject root = EngineHost.NewPrefab("ExploFlash");
			Body(root, "flash");
			ParticleEmitter pe = root.AddComponent<ParticleEmitter>();
			pe.maxEnergy = 0.6f;
			Mesh quad = new Mesh();
			quad.vertices = new Vector3[] { new Vector3(-1, -1, 0), new Vector3(1, -1, 0), new Vector3(-1, 1, 0), new Vector3(1, 1, 0) };
			root.AddComponent<ParticleSystemRenderer>().mesh = quad;
			root.AddComponent<WFX_ParticleMeshBillboard>();
			root.AddComponent<LookAtCamera>();
			root.AddComponent<TexEffects>();
			Animation anim = root.AddComponent<Animation>();
			AnimationClip clip = Clip("flash", 0.5f);
			AnimationEvent e = new AnimationEvent();
			e.functionName = "DestroyThis";
			e.time = 0.5f;
			clip.AddEvent(e);
			anim.clip = clip;
			anim.AddClip(clip, "flash");
			return root;
		});
	}

	/// <summary>Smoke left on a wreck: a flipbook billboard.</summary>
	public static GameObject Smoke()
	{
		return Kit.Prefab("Smoke", delegate
		{
			GameObject root = EngineHost.NewPrefab("Smoke");
			SequenceMap sm = root.AddComponent<SequenceMap>();
			sm.h = 4;
			sm.l = 2;
			sm.material = Body(root, "smoke").sharedMaterial;
			root.AddComponent<LookAtCamera>();
			return root;
		});
	}

	/// <summary>
	/// The enemies' bullet: a one-shot particle flying along the muzzle's forward, hurting the
	/// player through ParticleCollider, removed when its particle is spent.
	/// </summary>
	public static GameObject EnemyBullet()
	{
		return Kit.Prefab("EnemyBullet", delegate
		{
			GameObject root = EngineHost.NewPrefab("EnemyBullet");
			ParticleEmitter pe = root.AddComponent<ParticleEmitter>();
			pe.oneShot = true;
			pe.minEmission = pe.maxEmission = 1;
			pe.minEnergy = pe.maxEnergy = 3f;
			pe.localVelocity = new Vector3(0f, 0f, 20f);
			root.AddComponent<ParticleCollider>();
			root.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 3.1f;
			return root;
		});
	}

	/// <summary>A stream of fire (Boss01's fireParticle): emits while emit is on.</summary>
	public static ParticleEmitter FireStream(GameObject parent, string path)
	{
		GameObject go = Kit.Child(parent, path);
		ParticleEmitter pe = go.AddComponent<ParticleEmitter>();
		pe.emit = false;
		pe.minEmission = pe.maxEmission = 10;
		pe.minEnergy = pe.maxEnergy = 2f;
		pe.localVelocity = new Vector3(0f, 0f, 25f);
		go.AddComponent<ParticleCollider>().Demage = 10;
		return pe;
	}

	/// <summary>A lightning strip between two points, blinking by StopLightning.</summary>
	public static void Lightning(GameObject parent, string path, Transform a, Transform b)
	{
		GameObject go = Kit.Child(parent, path);
		MeshRenderer r = Body(go, "lightning");
		go.AddComponent<lightning>().pos = new Transform[] { a, b };
		StopLightning stop = go.AddComponent<StopLightning>();
		stop.stopTime = 3f;
		stop.thisRender = r;
	}

	/// <summary>A textured layer whose texture scrolls (clouds, water).</summary>
	public static TextrueMove Scroll(GameObject parent, string path)
	{
		GameObject go = Kit.Child(parent, path);
		TextrueMove tm = go.AddComponent<TextrueMove>();
		tm.mat = Body(go, path).sharedMaterial;
		return tm;
	}

	/// <summary>A ground decal drawn from an atlas sprite (MySprite builds its quad once).</summary>
	public static void Decal(GameObject parent, string path, string sprite)
	{
		GameObject go = Kit.Child(parent, path);
		Body(go, "decal");
		MySprite ms = go.AddComponent<MySprite>();
		ms.atlas = Atlas();
		ms.spriteName = sprite;
	}

	static UIAtlas Atlas()
	{
		return Kit.Prefab("LevelAtlas", delegate
		{
			GameObject root = EngineHost.NewPrefab("LevelAtlas");
			UIAtlas atlas = root.AddComponent<UIAtlas>();
			foreach (string n in new string[] { "shadow", "crater" })
			{
				UIAtlas.Sprite s = new UIAtlas.Sprite();
				s.name = n;
				s.inner = new Rect(0f, 0f, 0.5f, 0.25f);
				atlas.spriteList.Add(s);
			}
			return root;
		}).GetComponent<UIAtlas>();
	}
}
