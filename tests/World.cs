using UnityEngine;

/// <summary>A fresh host world for each test, built by the host's own Boot, and its commands.</summary>
static class World
{
	public static void Start(UIManager.UISTATE first = UIManager.UISTATE.WaitStart, string prefs = null, bool android = false)
	{
		Boot.Start(android, prefs, first);
	}

	/// <summary>Runs the commands as typed in the host; returns all they printed.</summary>
	public static string Do(params string[] lines)
	{
		string all = string.Empty;
		foreach (string l in lines)
		{
			all += Commands.Run(l);
		}
		return all;
	}

	/// <summary>A saved game past the tutorial; level id started through Loading as SelectLevels' Go does.</summary>
	public static void Level(int id)
	{
		string prefs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		System.IO.File.WriteAllText(prefs, "int\tGuide\t1\n");
		Start(prefs: prefs);
		Object.Destroy(UIManager.UIManagerScript.uiParent.Find("WaitStart_new(Clone)").gameObject);
		UIManager.curLevelID = id;
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Loading);
		Do("wait 2");
		Xunit.Assert.True(Open("GameRun(Clone)"));
	}

	public static bool Open(string screen)
	{
		Transform t = UIManager.UIManagerScript.uiParent.Find(screen);
		return t != null && t.gameObject.activeInHierarchy;
	}
}
