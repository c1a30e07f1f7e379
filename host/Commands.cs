using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's commands, one a line: each runs on the world and returns what to print (the
/// game's log lines and what changed on screen).
/// </summary>
public static class Commands
{
	/// <summary>Seconds of frames run after each command but wait.</summary>
	public const float Settle = 0.1f;

	static readonly List<string> logs = new List<string>();
	static State last;

	public const string Help = "commands: click NAME, press NAME, release NAME, key KEYCODE, drag X1 Y1 X2 Y2, wait SECONDS, show, quit";

	/// <summary>EngineHost.LogSink: the game's Debug.Log/print lines, printed with the next output.</summary>
	public static void Log(string line)
	{
		logs.Add(line);
	}

	/// <summary>Takes the present state as the base of the next "what changed".</summary>
	public static void Mark()
	{
		last = State.Take();
	}

	public static string Run(string line)
	{
		StringBuilder sb = new StringBuilder();
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
		{
			return string.Empty;
		}
		string cmd = w[0].ToLowerInvariant();
		string arg = w.Length > 1 ? line.Trim().Substring(w[0].Length).Trim() : null;
		string error = null;
		bool settle = true;
		switch (cmd)
		{
			case "click":
			case "press":
			case "release":
				error = Pointer(cmd, arg);
				break;
			case "key":
				KeyCode key;
				if (arg == null || !Enum.TryParse<KeyCode>(arg, true, out key))
				{
					error = "unknown key: " + arg;
				}
				else
				{
					EngineHost.PressKey(key);
				}
				break;
			case "drag":
				error = Drag(w);
				break;
			case "wait":
				float s;
				if (arg == null || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out s))
				{
					error = "wait needs seconds";
				}
				else
				{
					EngineHost.Advance(s);
					settle = false;
				}
				break;
			case "show":
				settle = false;
				break;
			case "quit":
				Drain(sb);
				sb.AppendLine("bye");
				return sb.ToString();
			default:
				error = "unknown command: " + w[0] + " (" + Help + ")";
				break;
		}
		if (error != null)
		{
			Drain(sb);
			sb.AppendLine(error);
			return sb.ToString();
		}
		if (settle)
		{
			EngineHost.Advance(Settle);
		}
		Drain(sb);
		State now = State.Take();
		if (cmd == "show")
		{
			now.Print(sb);
		}
		else
		{
			now.Diff(last, sb);
		}
		last = now;
		return sb.ToString();
	}

	/// <summary>The log lines since the last output; a line said again is counted, not repeated.</summary>
	static void Drain(StringBuilder sb)
	{
		List<string> order = new List<string>();
		Dictionary<string, int> count = new Dictionary<string, int>();
		foreach (string l in logs)
		{
			string key = Trim(l);
			if (!count.ContainsKey(key))
			{
				order.Add(key);
				count[key] = 0;
			}
			count[key]++;
		}
		foreach (string l in order)
		{
			sb.Append("log: ").Append(l);
			if (count[l] > 1)
			{
				sb.Append(" (x" + count[l] + ")");
			}
			sb.AppendLine();
		}
		logs.Clear();
	}

	/// <summary>An exception's stack without the reflection frames of the message delivery.</summary>
	static string Trim(string line)
	{
		StringBuilder sb = new StringBuilder();
		foreach (string part in line.Split('\n'))
		{
			string p = part.TrimEnd('\r');
			if (p.TrimStart().StartsWith("at System.Reflection") || p.Contains("InvokeStub_"))
			{
				continue;
			}
			if (sb.Length > 0)
			{
				sb.Append('\n');
			}
			sb.Append(p);
		}
		return sb.ToString();
	}

	/// <summary>
	/// Delivers press, release and click to the named object as NGUI's UICamera does when the
	/// pointer hits its collider.
	/// </summary>
	static string Pointer(string cmd, string name)
	{
		if (name == null)
		{
			return cmd + " needs a NAME";
		}
		GameObject go = Find(name);
		if (go == null)
		{
			return "no active object named " + name;
		}
		Collider c = go.GetComponent<Collider>();
		if (c != null && !c.enabled)
		{
			return name + " cannot be clicked now (its collider is off)";
		}
		if (cmd == "click" || cmd == "press")
		{
			UICamera.Notify(go, "OnPress", true);
		}
		if (cmd == "click")
		{
			EngineHost.Step();
		}
		if (cmd == "click" || cmd == "release")
		{
			if (go != null)
			{
				UICamera.Notify(go, "OnPress", false);
			}
			if (go != null)
			{
				UICamera.Notify(go, "OnClick", null);
			}
		}
		return null;
	}

	/// <summary>
	/// The active object named NAME, newest first, preferring one that takes clicks (an enabled
	/// collider, then any button script).
	/// </summary>
	public static GameObject Find(string name)
	{
		List<GameObject> all = EngineHost.AllObjects();
		GameObject best = null;
		int bestRank = -1;
		for (int i = all.Count - 1; i >= 0; i--)
		{
			GameObject go = all[i];
			if (go == null || go.name != name || !go.activeInHierarchy)
			{
				continue;
			}
			Collider c = go.GetComponent<Collider>();
			int rank = c != null && c.enabled ? 3 : (go.GetComponent<MyUIButton>() != null || go.GetComponent<MyUIButton1>() != null) ? 2 : c != null ? 1 : 0;
			if (rank > bestRank)
			{
				best = go;
				bestRank = rank;
			}
		}
		return best;
	}

	/// <summary>Mouse down, moves and up in the editor; a touch Began, Moved, Ended on Android.</summary>
	static string Drag(string[] w)
	{
		float[] v = new float[4];
		if (w.Length != 5)
		{
			return "drag needs X1 Y1 X2 Y2";
		}
		for (int i = 0; i < 4; i++)
		{
			if (!float.TryParse(w[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
			{
				return "drag needs X1 Y1 X2 Y2";
			}
		}
		Vector2 a = new Vector2(v[0], v[1]);
		Vector2 b = new Vector2(v[2], v[3]);
		const int steps = 5;
		bool touch = Application.platform == RuntimePlatform.Android;
		Vector2 prev = a;
		for (int i = 0; i <= steps + 1; i++)
		{
			Vector2 p = i > steps ? b : Vector2.Lerp(a, b, i / (float)steps);
			if (touch)
			{
				TouchPhase phase = i == 0 ? TouchPhase.Began : i > steps ? TouchPhase.Ended : TouchPhase.Moved;
				EngineHost.SetTouches(new Touch(0, p, p - prev, phase));
			}
			else
			{
				EngineHost.SetMouse(new Vector3(p.x, p.y, 0f), i <= steps);
			}
			EngineHost.Step();
			prev = p;
		}
		if (touch)
		{
			EngineHost.SetTouches();
		}
		return null;
	}

	/// <summary>What the player sees: open screens, their labels, money, score, plane, music.</summary>
	class State
	{
		public string scene;
		public List<string> screens = new List<string>();
		public Dictionary<string, string> labels = new Dictionary<string, string>();
		public List<string> labelOrder = new List<string>();
		public int gold, diamonds, score, life, blood;
		public string music;
		public bool quit;
		public int calls;

		public static State Take()
		{
			State s = new State();
			s.scene = Application.loadedLevelName;
			s.gold = UIManager.golds;
			s.diamonds = UIManager.diamond;
			s.score = UIManager.score;
			s.life = PCManager.life;
			s.blood = PCManager.blood;
			s.quit = EngineHost.QuitRequested;
			s.calls = AndroidActivity.Calls.Count;
			UIManager m = UIManager.UIManagerScript;
			if (m != null)
			{
				AudioSource a = m.GetComponent<AudioSource>();
				s.music = a == null || a.clip == null ? "none" : a.clip.name + (a.isPlaying ? " playing" : " stopped");
				if (m.uiParent != null)
				{
					foreach (Transform screen in m.uiParent)
					{
						if (!screen.gameObject.activeInHierarchy)
						{
							continue;
						}
						s.screens.Add(screen.name);
						foreach (UILabel l in screen.GetComponentsInChildren<UILabel>())
						{
							if (!l.enabled)
							{
								continue;
							}
							string path = Path(l.transform, m.uiParent);
							if (!s.labels.ContainsKey(path))
							{
								s.labelOrder.Add(path);
							}
							s.labels[path] = l.text;
						}
					}
				}
			}
			return s;
		}

		static string Path(Transform t, Transform top)
		{
			string p = t.name;
			for (Transform c = t.parent; c != null && c != top; c = c.parent)
			{
				p = c.name + "/" + p;
			}
			return p;
		}

		public void Print(StringBuilder sb)
		{
			sb.AppendLine("scene " + scene);
			sb.AppendLine("screens: " + (screens.Count == 0 ? "(none)" : string.Join(", ", screens)));
			foreach (string p in labelOrder)
			{
				sb.AppendLine("  label " + p + ": \"" + labels[p] + "\"");
			}
			sb.AppendLine("gold " + gold + ", diamonds " + diamonds + ", score " + score + ", life " + life + ", blood " + blood);
			sb.AppendLine("music " + music);
			if (quit)
			{
				sb.AppendLine("quit requested");
			}
		}

		public void Diff(State old, StringBuilder sb)
		{
			if (old == null)
			{
				Print(sb);
				return;
			}
			int start = sb.Length;
			if (scene != old.scene)
			{
				sb.AppendLine("scene " + old.scene + " -> " + scene);
			}
			foreach (string s in old.screens)
			{
				if (!screens.Contains(s))
				{
					sb.AppendLine("closed " + s);
				}
			}
			foreach (string s in screens)
			{
				if (!old.screens.Contains(s))
				{
					sb.AppendLine("opened " + s);
				}
			}
			foreach (string p in labelOrder)
			{
				string was;
				if (!old.labels.TryGetValue(p, out was) || was != labels[p])
				{
					sb.AppendLine("  label " + p + ": \"" + labels[p] + "\"");
				}
			}
			Change(sb, "gold", old.gold, gold);
			Change(sb, "diamonds", old.diamonds, diamonds);
			Change(sb, "score", old.score, score);
			Change(sb, "life", old.life, life);
			Change(sb, "blood", old.blood, blood);
			if (music != old.music)
			{
				sb.AppendLine("music " + old.music + " -> " + music);
			}
			for (int i = old.calls; i < calls && i < AndroidActivity.Calls.Count; i++)
			{
				sb.AppendLine("activity " + AndroidActivity.Calls[i]);
			}
			if (quit && !old.quit)
			{
				sb.AppendLine("quit requested");
			}
			if (sb.Length == start)
			{
				sb.AppendLine("(no change)");
			}
		}

		static void Change(StringBuilder sb, string what, int a, int b)
		{
			if (a != b)
			{
				sb.AppendLine(what + " " + a + " -> " + b);
			}
		}
	}
}
