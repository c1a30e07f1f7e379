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

	public static bool Open(string screen)
	{
		Transform t = UIManager.UIManagerScript.uiParent.Find(screen);
		return t != null && t.gameObject.activeInHierarchy;
	}
}
