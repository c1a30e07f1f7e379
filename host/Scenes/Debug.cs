using UnityEngine;

/// <summary>
/// The game's debug tools: the fps counter and the fire test panel in the persistent UI (next to
/// YWTest), and the scene "Test" with the touch tracker (Test and the Texture0 it hides while a
/// touch is held), the name logger (test) and the orbiting object (Test1 around aa).
/// </summary>
public static class DebugScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Test", BuildTest);
	}

	/// <summary>Under the UI camera: "fps" (fps writing its own label) and "TestFire" (labels fire and type, buttons 1 to 6).</summary>
	public static void Hud(GameObject uiCamera)
	{
		fps f = Kit.Add<fps>(uiCamera, "fps");
		f.a = Kit.Label(uiCamera, "fps", "");

		GameObject panel = Kit.Child(uiCamera, "TestFire");
		TestFire tf = panel.AddComponent<TestFire>();
		tf.la = new UILabel[] { Kit.Label(panel, "fire", ""), Kit.Label(panel, "type", "") };
		for (int i = 1; i <= 6; i++)
		{
			Kit.Button(panel, i.ToString()).transform.localPosition = new Vector3(-300f + 60f * i, -200f, 0f);
		}
	}

	/// <summary>Scene "Test": a UI root with Texture0 and the three test scripts on clickable widgets.</summary>
	static void BuildTest()
	{
		GameObject root = new GameObject("UI Root (2D)");
		GameObject camGo = Kit.Child(root, "Camera");
		Camera cam = camGo.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 1f;
		camGo.AddComponent<UICamera>();
		Kit.Texture(camGo, "Texture0");

		GameObject touch = Kit.Child(camGo, "Test");
		touch.AddComponent<BoxCollider>();
		touch.AddComponent<Test>();

		GameObject logger = Kit.Child(camGo, "test");
		logger.AddComponent<BoxCollider>();
		logger.AddComponent<test>();

		GameObject aa = new GameObject("aa");
		GameObject orbit = new GameObject("Test1");
		orbit.transform.position = new Vector3(10f, 0f, 0f);
		orbit.AddComponent<BoxCollider>();
		orbit.AddComponent<Test1>().aa = aa;
	}
}
