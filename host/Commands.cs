/*
 * Turns one text command into simulated input on the hosted engine, then reports what the player
 * would see. Run splits the line and dispatches it to a handler (Pointer, Drag, TouchAt, or inline
 * code for key, load, wait and show), lets frames run, prints the buffered game log through Drain,
 * and compares a fresh State snapshot with the one kept in last. Mark has to run once the world is
 * built so the first comparison has a base. A successful Run replaces that base, while an error or
 * "show NAME" returns early and leaves it as it was. The log buffer and the held touch position
 * are static state shared by every call.
 */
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

	/// <summary>
	/// Filled by Log between outputs and emptied by Drain, so each output carries only the lines
	/// logged since the previous one.
	/// </summary>
	static readonly List<string> logs = new List<string>();
	/// <summary>
	/// The snapshot the next Diff compares against; while it is null, Diff prints the whole state
	/// instead.
	/// </summary>
	static State last;

	public const string Help = "commands: click NAME, press NAME, release NAME, key KEYCODE, drag X1 Y1 X2 Y2, touch began|moved|ended X Y, wait SECONDS, load NAME|INDEX, show [NAME], quit";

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
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops the empty
		// pieces from runs of spaces, so "click   Play" gives ["click", "Play"].
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
		{
			return string.Empty;
		}
		// Only the command word is lowercased; the argument keeps its case, because Find compares
		// object names exactly.
		string cmd = w[0].ToLowerInvariant();
		// The argument is the rest of the trimmed line, inner spaces included, so "click Start
		// Button" passes "Start Button" as one name. It is null when the command has no argument.
		string arg = w.Length > 1 ? line.Trim().Substring(w[0].Length).Trim() : null;
		string error = null;
		// Most commands are followed by Settle seconds of frames so the game's reaction shows.
		// touch and wait run their own frames, and show must not move the world at all.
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
				// The parse ignores case, so "key escape" matches KeyCode.Escape.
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
			case "touch":
				error = TouchAt(w);
				settle = false;
				break;
			case "load":
				int level;
				// int.TryParse is tried first, so "load 2" loads by build index and any other text
				// loads by scene name.
				if (arg == null)
				{
					error = "load needs a scene NAME or INDEX";
				}
				else if (int.TryParse(arg, out level))
				{
					Application.LoadLevel(level);
				}
				else
				{
					Application.LoadLevel(arg);
				}
				break;
			case "wait":
				float s;
				// The invariant culture makes "0.5" parse the same whatever the machine's locale
				// is.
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
				if (arg != null)
				{
					// Drain runs before the tree is printed so pending log lines still appear. The
					// early return skips State.Take, so this neither prints a diff nor changes the
					// base for the next one.
					GameObject target = Find(arg);
					Drain(sb);
					if (target == null)
					{
						sb.AppendLine("no active object named " + arg);
					}
					else
					{
						Tree(target.transform, "", sb);
					}
					return sb.ToString();
				}
				break;
			case "quit":
				Drain(sb);
				sb.AppendLine("bye");
				return sb.ToString();
			default:
				error = "unknown command: " + w[0] + " (" + Help + ")";
				break;
		}
		// On error the log lines are still printed, but no settle frames run and no snapshot is
		// taken, so the next diff still covers anything the failed command changed.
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
		// A plain "show" prints the full state; every other command prints only what differs from
		// last. Program calls Run("show") once at start-up for the first screen.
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

	/// <summary>show NAME: the object and everything under it, with active state, position and rotation.</summary>
	static void Tree(Transform t, string indent, StringBuilder sb)
	{
		Camera cam = t.GetComponent<Camera>();
		// Each row gives the name, an "(inactive)" flag, the world position and Euler rotation,
		// and for cameras the viewport rect and orthographic size; children are indented two more
		// spaces per level.
		sb.AppendLine(indent + t.name + (t.gameObject.activeInHierarchy ? "" : " (inactive)") + " at " + t.position + " rot " + t.eulerAngles
			+ (cam != null ? " camera rect " + cam.rect + " size " + cam.orthographicSize : ""));
		foreach (Transform c in t)
		{
			Tree(c, indent + "  ", sb);
		}
	}

	/// <summary>The log lines since the last output; a line said again is counted, not repeated.</summary>
	static void Drain(StringBuilder sb)
	{
		// order keeps the first-seen order and count tallies repeats: logs "a", "b", "a" print as
		// "log: a (x2)" then "log: b".
		List<string> order = new List<string>();
		Dictionary<string, int> count = new Dictionary<string, int>();
		foreach (string l in logs)
		{
			// Lines are grouped after Trim, so two exception traces that differ only in their
			// reflection frames count as the same line.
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
			// Reflection frames are dropped and the remaining lines rejoined with '\n', with any
			// '\r' removed.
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
		// A disabled collider refuses the command because the pointer could not hit it; an object
		// with no collider is still notified.
		if (c != null && !c.enabled)
		{
			return name + " cannot be clicked now (its collider is off)";
		}
		RaycastHit hit;
		// The ray starts 100 units behind the object along -Z and points along +Z for 1000 units,
		// so it crosses a collider around the object's position. On a miss, UICamera.lastHit keeps
		// its previous value.
		if (c != null && c.Raycast(new Ray(go.transform.position - Vector3.forward * 100f, Vector3.forward), out hit, 1000f))
		{
			UICamera.lastHit = hit;
		}
		if (cmd == "click" || cmd == "press")
		{
			UICamera.Notify(go, "OnPress", true);
		}
		if (cmd == "click")
		{
			// A click runs one frame between press and release, so scripts that check the pressed
			// state in Update see it once.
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
			// Rank 3 is an enabled collider, 2 a button script, 1 a disabled collider, 0 anything
			// else. Only a strictly higher rank replaces best, so among equal ranks the object met
			// first in the backwards scan is kept.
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
		// Five steps give seven frames: i = 0 at the start, i = 1 to 5 moving to the end point,
		// and i = 6 a final frame at the end point that releases. For "drag 0 0 100 0", x goes 0,
		// 20, 40, 60, 80, 100, then 100 released.
		const int steps = 5;
		bool touch = Application.platform == RuntimePlatform.Android;
		Vector2 prev = a;
		for (int i = 0; i <= steps + 1; i++)
		{
			Vector2 p = i > steps ? b : Vector2.Lerp(a, b, i / (float)steps);
			if (touch)
			{
				TouchPhase phase = i == 0 ? TouchPhase.Began : i > steps ? TouchPhase.Ended : TouchPhase.Moved;
				// The delta is the move since the previous frame, so it is zero on the Began
				// frame.
				EngineHost.SetTouches(new Touch(0, p, p - prev, phase));
			}
			else
			{
				// The mouse button stays down while i ≤ steps and is up on the last frame.
				EngineHost.SetMouse(new Vector3(p.x, p.y, 0f), i <= steps);
			}
			EngineHost.Step();
			prev = p;
		}
		if (touch)
		{
			// With no touches set, the frames that follow see no finger left on the screen.
			EngineHost.SetTouches();
		}
		return null;
	}

	/// <summary>
	/// One frame with touch 0 in that phase at (X, Y), its delta from the last touch; a touch
	/// that began or moved stays held (Stationary) until it ends.
	/// </summary>
	static string TouchAt(string[] w)
	{
		TouchPhase phase;
		float x, y;
		if (w.Length != 4 || !Enum.TryParse<TouchPhase>(w[1], true, out phase)
			|| !float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			|| !float.TryParse(w[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			return "touch needs began|moved|stationary|ended X Y";
		}
		Vector2 p = new Vector2(x, y);
		// The delta is measured from the previous touch command's position: with held at (10, 10),
		// "touch moved 15 10" gives (5, 0). Began always gives zero.
		Vector2 delta = phase == TouchPhase.Began ? Vector2.zero : p - held;
		EngineHost.SetTouches(new Touch(0, p, delta, phase));
		EngineHost.Step();
		held = p;
		// Ended or Canceled lifts the finger; any other phase leaves it down as Stationary with
		// zero delta, so later frames, such as those from wait, still see it held.
		if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled)
		{
			EngineHost.SetTouches();
		}
		else
		{
			EngineHost.SetTouches(new Touch(0, p, Vector2.zero, TouchPhase.Stationary));
		}
		return null;
	}

	/// <summary>
	/// The position of the last touch command, shared across calls; Vector2.zero until the first
	/// touch.
	/// </summary>
	static Vector2 held;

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
		public float timeScale;
		public string plane;
		public List<string> gui = new List<string>();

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
			s.timeScale = Time.timeScale;
			s.plane = Plane();
			foreach (string g in GUI.drawn)
			{
				if (!string.IsNullOrEmpty(g))
				{
					s.gui.Add(g);
				}
			}
			UIManager m = UIManager.UIManagerScript;
			if (m != null)
			{
				AudioSource a = m.GetComponent<AudioSource>();
				// The music is the UIManager's AudioSource clip name with "playing" or "stopped",
				// or "none" when there is no source or clip.
				s.music = a == null || a.clip == null ? "none" : a.clip.name + (a.isPlaying ? " playing" : " stopped");
				if (m.uiParent != null)
				{
					// Only active direct children of uiParent count as open screens, and their
					// enabled labels are keyed by their path below uiParent.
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
							// labelOrder keeps the first-seen order for printing. A repeated path
							// keeps its place but takes the later label's text.
							if (!s.labels.ContainsKey(path))
							{
								s.labelOrder.Add(path);
							}
							s.labels[path] = l.text;
						}
					}
				}
			}
			// A second pass picks up enabled, active labels outside uiParent, such as those in
			// level scenes, keyed by their full path from the root.
			Transform top = m != null ? m.uiParent : null;
			foreach (GameObject go in EngineHost.AllObjects())
			{
				UILabel l = go.GetComponent<UILabel>();
				if (l == null || !l.enabled || !go.activeInHierarchy || (top != null && go.transform.IsChildOf(top)))
				{
					continue;
				}
				string path = Path(go.transform, null);
				if (!s.labels.ContainsKey(path))
				{
					s.labelOrder.Add(path);
				}
				s.labels[path] = l.text;
			}
			return s;
		}

		/// <summary>The player's plane in a level: state, fire level and type, place under Control.</summary>
		static string Plane()
		{
			PCManager pcm = PCManager.PCManagerScript;
			// The plane line exists only in scenes whose name starts with "GameScene"; elsewhere
			// it is null, and Print and Diff leave it out.
			if (pcm == null || !Application.loadedLevelName.StartsWith("GameScene"))
			{
				return null;
			}
			PC pc = pcm.pc[pcm.currentPC];
			string at = pcm.pcObj == null ? "" : string.Format(CultureInfo.InvariantCulture, " at x {0:0.0} z {1:0.0}", pcm.pcObj.localPosition.x, pcm.pcObj.localPosition.z);
			GameRun hud = GameRun.gamerun;
			string bar = hud == null ? "" : string.Format(CultureInfo.InvariantCulture, "; blood bar {0:0.00}, fire sprite {1}", hud.bloodObj.fillAmount, hud.fireSprite.spriteName);
			return "plane " + pcm.pcState + at + ", fire level " + pc.fireLevel + " type " + pc.fireType + bar;
		}

		static string Path(Transform t, Transform top)
		{
			string p = t.name;
			// The walk stops before top, so a path below uiParent does not include uiParent's own
			// name; with top null it runs to the root.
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
			sb.AppendLine("music " + music + ", time scale " + timeScale.ToString(CultureInfo.InvariantCulture));
			if (plane != null)
			{
				sb.AppendLine(plane);
			}
			if (gui.Count > 0)
			{
				sb.AppendLine("gui: " + string.Join(" | ", gui));
			}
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
			// If nothing was appended past this length, the state is unchanged and "(no change)"
			// is printed.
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
			// New or changed labels are printed; labels that disappeared are not.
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
			// GUI lines are compared by index. A line longer than 80 characters shows as "..."
			// plus its last 80 characters.
			for (int i = 0; i < gui.Count; i++)
			{
				if (i >= old.gui.Count || gui[i] != old.gui[i])
				{
					sb.AppendLine("gui: " + (gui[i].Length > 80 ? "..." + gui[i].Substring(gui[i].Length - 80) : gui[i]));
				}
			}
			if (plane != null && plane != old.plane)
			{
				sb.AppendLine(plane);
			}
			if (timeScale != old.timeScale)
			{
				sb.AppendLine("time scale " + old.timeScale.ToString(CultureInfo.InvariantCulture) + " -> " + timeScale.ToString(CultureInfo.InvariantCulture));
			}
			// Only activity calls recorded since the old snapshot are printed, and the bound on
			// the list's present count keeps the index in range.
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
