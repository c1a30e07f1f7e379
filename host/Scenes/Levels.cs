using UnityEngine;

/// <summary>
/// The level scenes "GameScene01" to "GameScene09" and the empty "Null" scene, as builders.
/// Minimal for now: the game camera, the scrolling Control rig and the enemy parents that
/// UIManager.Init looks up by tag.
/// </summary>
public static partial class Levels
{
	public const int Count = 9;

	public static void Register()
	{
		for (int i = 1; i <= Count; i++)
		{
			int level = i;
			EngineHost.RegisterScene("GameScene0" + level, delegate { BuildLevel(level); });
		}
		EngineHost.RegisterScene("Null", BuildNull);
	}

	static void BuildLevel(int level)
	{
		GameObject control = new GameObject("Control");
		control.SetActive(false);
		control.tag = "Control";
		control.AddComponent<Control>();
		GameObject cam = Kit.Child(control, "Main Camera");
		cam.tag = "MainCamera";
		cam.transform.localPosition = new Vector3(0f, 60f, -20f);
		cam.transform.localRotation = Quaternion.Euler(70f, 0f, 0f);
		cam.AddComponent<Camera>();
		control.SetActive(true);

		GameObject planes = new GameObject("NpcPlanes");
		planes.tag = "PlaneTag";
		GameObject tanks = new GameObject("NpcTanks");
		tanks.tag = "TankTag";
	}

	static void BuildNull()
	{
	}
}
