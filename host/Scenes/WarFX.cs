using UnityEngine;

/// <summary>
/// Scene "WarFX": War FX's demo as its scene holds it: the main camera facing a wall that carries
/// WFX_Demo_Wall, and the WFX_Demo controller with one effect prefab. A mouse press on the wall
/// spawns the effect where it was hit.
/// </summary>
public static class WarFXScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("WarFX", Build);
	}

	static void Build()
	{
		GameObject camGo = new GameObject("Main Camera");
		camGo.tag = "MainCamera";
		camGo.AddComponent<Camera>();
		camGo.transform.position = new Vector3(0f, 0f, -10f);

		GameObject effect = EngineHost.NewPrefab("Explosion");
		effect.AddComponent<ParticleSystem>();
		effect.AddComponent<WFX_AutoDestructShuriken>();
		WFX_Demo demo = new GameObject("WFX_Demo").AddComponent<WFX_Demo>();
		demo.ParticleExamples = new GameObject[] { effect };

		GameObject wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 1f);
		wall.AddComponent<WFX_Demo_Wall>().demo = demo;
	}
}
