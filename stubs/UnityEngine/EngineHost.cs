// Stand-in for Unity's player loop: the host-facing API that runs frames, scenes, input and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		/// <summary>
		/// Every frame lasts exactly this long in game time, so deltaTime is constant (times
		/// timeScale), whereas Unity measures each frame's actual duration.
		/// </summary>
		public static float FrameLength = 0.02f;
		public static bool QuitRequested;
		public static Action<string> LogSink;

		static RuntimePlatform s_Platform = RuntimePlatform.WindowsEditor;
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		internal static readonly List<string> s_SceneNames = new List<string>();
		static readonly List<Action> s_SceneBuilders = new List<Action>();
		internal static int s_LoadedLevel;
		internal static string s_LoadedLevelName = "";
		static int s_PendingLevel = -1;
		static AsyncOperation s_PendingOp;
		static float s_PendingDue;
		// Seconds (real time) a LoadLevelAsync takes before the scene is built; LoadLevel is immediate.
		public static float AsyncLoadSeconds;
		internal static int s_DeferDepth;
		static readonly Dictionary<string, Type> s_TypeCache = new Dictionary<string, Type>();

		public static RuntimePlatform Platform
		{
			get { return s_Platform; }
			set { s_Platform = value; }
		}

		public static string PrefsFile
		{
			get { return PlayerPrefs.s_File; }
			set { PlayerPrefs.SetFile(value); }
		}

		public static void Log(string line)
		{
			Action<string> sink = LogSink;
			if (sink != null)
				sink(line);
			else
				Console.WriteLine(line);
		}

		internal static void LogError(string message)
		{
			Debug.LogError(message);
		}

		internal static void LogException(Exception e)
		{
			Log(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components)
				{
					c.m_Destroyed = true;
					MonoBehaviour mb = c as MonoBehaviour;
					if (!ReferenceEquals(mb, null))
					{
						foreach (Coroutine co in mb.m_Coroutines)
							co.Stop();
						mb.m_Coroutines.Clear();
						mb.m_Invokes.Clear();
					}
				}
			}
			s_Objects.Clear();
			s_PrefabHolder = null;
			s_PendingDestroy.Clear();
			s_SceneNames.Clear();
			s_SceneBuilders.Clear();
			s_LoadedLevel = 0;
			s_LoadedLevelName = "";
			s_PendingLevel = -1;
			s_PendingOp = null;
			AsyncLoadSeconds = 0f;
			s_DeferDepth = 0;
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Physics.Reset();
			PlayerPrefs.Reset();
			s_Platform = RuntimePlatform.WindowsEditor;
			QuitRequested = false;
			// A fixed seed makes each reset replay the same random sequence; Unity seeds its
			// generator from a varying value at launch.
			Random.seed = 12345;
			AndroidActivity.Reset();
		}

		public static void RegisterScene(string name, Action build)
		{
			s_SceneNames.Add(name);
			s_SceneBuilders.Add(build);
		}

		static GameObject s_PrefabHolder;

		// A prefab: an object kept out of play (under an inactive holder that survives scene loads);
		// Instantiate makes live copies of it.
		public static GameObject NewPrefab(string name)
		{
			if (!s_PrefabHolder)
			{
				s_PrefabHolder = new GameObject("__Prefabs");
				s_PrefabHolder.SetActive(false);
				s_PrefabHolder.m_DontDestroyOnLoad = true;
			}
			GameObject go = new GameObject(name);
			go.transform.SetParent(s_PrefabHolder.transform, false);
			return go;
		}

		public static List<GameObject> AllObjects()
		{
			return new List<GameObject>(s_Objects);
		}

		public static void PressKey(KeyCode key)
		{
			Input.s_PendingKeys.Add(key);
		}

		public static void SetMouse(Vector3 position, bool button0)
		{
			Input.SetMouse(position, button0);
		}

		public static void SetTouches(params Touch[] touches)
		{
			Input.s_Touches = touches ?? new Touch[0];
		}

		public static void UnitySendMessage(string objectName, string method, string arg)
		{
			GameObject go = GameObject.Find(objectName);
			if (go == null)
			{
				LogError("UnitySendMessage: object " + objectName + " not found");
				return;
			}
			go.SendMessage(method, arg);
		}

		public static void Advance(float seconds)
		{
			float elapsed = 0f;
			while (elapsed < seconds - 1e-5f)
			{
				Step();
				elapsed += FrameLength;
			}
		}

		// One frame: Start, OnMouseDown, Update, coroutines, Invoke, LateUpdate, render, triggers, OnGUI, destroy, scene load, time.
		public static void Step()
		{
			Time.s_DeltaTime = FrameLength * Time.timeScale;
			Input.BeginFrame();

			for (int pass = 0; pass < 8; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (mb.m_Started || !mb.IsEffectivelyEnabled() || !mb.m_EffectiveEnabled)
						continue;
					mb.m_Started = true;
					any = true;
					CallStart(mb);
				}
				if (!any)
					break;
			}

			MouseDown();
			RunPhase("Update");

			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.IsAlive() || mb.m_Coroutines.Count == 0)
					continue;
				foreach (Coroutine co in mb.m_Coroutines.ToArray())
					if (co.IsReady() && mb.IsAlive())
						co.Step();
				mb.m_Coroutines.RemoveAll(c => c.m_Done);
			}

			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.m_Invokes.Count == 0)
					continue;
				foreach (MonoBehaviour.InvokeEntry e in mb.m_Invokes.ToArray())
				{
					if (!mb.IsAlive() || !mb.m_Invokes.Contains(e) || Time.time < e.due - 1e-4f)
						continue;
					if (e.repeat < 0f)
						mb.m_Invokes.Remove(e);
					else
						e.due += e.repeat > 0f ? e.repeat : FrameLength;
					MethodInfo m = Messages.FindCallback(mb.GetType(), e.method);
					if (m == null)
					{
						LogError("Trying to Invoke method: " + mb.GetType().Name + "." + e.method + " couldn't be called.");
						mb.m_Invokes.Remove(e);
						continue;
					}
					Messages.Invoke(mb, m, null);
				}
			}

			RunPhase("LateUpdate");
			Render();

			// Physics steps once per frame here, by the scaled frame time and after LateUpdate and
			// rendering; Unity steps physics at a fixed interval before Update, possibly several
			// times or not at all in one frame.
			Physics.Simulate(Time.deltaTime);

			// OnGUI is called once per frame here; Unity usually calls it several times per frame,
			// once for each GUI event such as layout and repaint.
			RunPhase("OnGUI");

			ProcessDestroys();
			ProcessLoad();

			Time.s_Time += Time.s_DeltaTime;
			// Real time advances by the fixed frame length, not by wall-clock time, and ignores
			// timeScale, so a delayed async scene load counts simulated frames; Unity's real time
			// follows the actual clock.
			Time.s_Realtime += FrameLength;
			Time.s_FrameCount++;
			Time.s_DeltaTime = FrameLength * Time.timeScale;
			Input.EndFrame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects)
				foreach (Component c in go.m_Components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (!ReferenceEquals(mb, null))
						list.Add(mb);
				}
			return list;
		}

		// OnMouseDown to the object whose collider is under the mouse, seen from the main camera, when button 0 goes down.
		static void MouseDown()
		{
			RaycastHit hit;
			Camera cam = Camera.main;
			// Only OnMouseDown is sent here; Unity also sends OnMouseUp, OnMouseDrag,
			// OnMouseEnter, OnMouseOver and OnMouseExit.
			if (Input.GetMouseButtonDown(0) && cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
				hit.collider.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		}

		static void RunPhase(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.m_Started || !mb.m_EffectiveEnabled || !mb.IsEffectivelyEnabled())
					continue;
				MethodInfo m = Messages.FindCallback(mb.GetType(), method);
				if (m != null)
					Messages.Invoke(mb, m, null);
			}
		}

		static void CallStart(MonoBehaviour mb)
		{
			MethodInfo m = Messages.FindCallback(mb.GetType(), "Start");
			if (m == null)
				return;
			object result = null;
			try
			{
				result = m.Invoke(mb, new object[0]);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && mb.IsAlive())
				mb.StartCoroutineNamed(routine, "Start");
		}

		static void Callback(Behaviour b, string name)
		{
			MethodInfo m = Messages.FindCallback(b.GetType(), name);
			if (m != null)
				Messages.Invoke(b, m, null);
		}

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static void RefreshComponent(Component c)
		{
			if (s_DeferDepth > 0)
				return;
			ParticleSystem ps = c as ParticleSystem;
			if (!ReferenceEquals(ps, null) && ps.IsAlive())
				ps.SetActive(ps.m_GameObject.activeInHierarchy);
			Behaviour b = c as Behaviour;
			if (ReferenceEquals(b, null) || !b.IsAlive())
				return;
			GameObject go = b.m_GameObject;
			if (go.activeInHierarchy && !b.m_Awoken)
			{
				b.m_Awoken = true;
				Callback(b, "Awake");
				if (!b.IsAlive())
					return;
			}
			bool want = b.m_Awoken && b.m_Enabled && go.activeInHierarchy;
			if (want != b.m_EffectiveEnabled)
			{
				b.m_EffectiveEnabled = want;
				Callback(b, want ? "OnEnable" : "OnDisable");
			}
			MonoBehaviour mb = b as MonoBehaviour;
			if (!ReferenceEquals(mb, null) && mb.m_Coroutines.Count > 0 && b.IsAlive() && !go.activeInHierarchy)
				mb.StopAllCoroutines();
		}

		internal static void RefreshObject(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
				RefreshComponent(c);
		}

		internal static void RefreshTree(Transform t)
		{
			if (s_DeferDepth > 0 || ReferenceEquals(t, null))
				return;
			RefreshObject(t.gameObject);
			foreach (Transform child in t.m_Children.ToArray())
				RefreshTree(child);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void ProcessDestroys()
		{
			if (s_PendingDestroy.Count == 0)
				return;
			List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
			for (int i = 0; i < s_PendingDestroy.Count; i++)
			{
				if (Time.time >= s_PendingDestroy[i].Value - 1e-4f)
				{
					due.Add(s_PendingDestroy[i]);
					s_PendingDestroy.RemoveAt(i);
					i--;
				}
			}
			foreach (KeyValuePair<Object, float> e in due)
				if (e.Key)
					DestroyNow(e.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (!ReferenceEquals(go, null))
			{
				DestroyGameObject(go);
				return;
			}
			Component c = obj as Component;
			if (!ReferenceEquals(c, null))
			{
				if (c is Transform)
				{
					LogError("Destroying the transform component is not allowed (object '" + c.name + "').");
					return;
				}
				Behaviour b = c as Behaviour;
				if (!ReferenceEquals(b, null) && b.m_EffectiveEnabled)
				{
					b.m_EffectiveEnabled = false;
					Callback(b, "OnDisable");
				}
				if (!ReferenceEquals(b, null) && b.m_Awoken)
					Callback(b, "OnDestroy");
				StopAll(c);
				c.m_Destroyed = true;
				c.m_GameObject.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void StopAll(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (ReferenceEquals(mb, null))
				return;
			foreach (Coroutine co in mb.m_Coroutines)
				co.Stop();
			mb.m_Coroutines.Clear();
			mb.m_Invokes.Clear();
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform c in t.m_Children)
				Collect(c, list);
		}

		static void DestroyGameObject(GameObject root)
		{
			if (root.m_Destroyed)
				return;
			List<GameObject> tree = new List<GameObject>();
			Collect(root.m_Transform, tree);
			foreach (GameObject go in tree)
				foreach (Component c in go.m_Components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (!ReferenceEquals(b, null) && b.m_EffectiveEnabled && !b.m_Destroyed)
					{
						b.m_EffectiveEnabled = false;
						Callback(b, "OnDisable");
					}
				}
			foreach (GameObject go in tree)
				foreach (Component c in go.m_Components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (!ReferenceEquals(b, null) && b.m_Awoken && !b.m_Destroyed)
						Callback(b, "OnDestroy");
				}
			foreach (GameObject go in tree)
			{
				foreach (Component c in go.m_Components)
				{
					StopAll(c);
					c.m_Destroyed = true;
				}
				go.m_Destroyed = true;
				s_Objects.Remove(go);
			}
			Transform p = root.m_Transform.m_Parent;
			if (!ReferenceEquals(p, null))
				p.m_Children.Remove(root.m_Transform);
		}

		internal static bool RequestLoad(int index, string name, AsyncOperation op)
		{
			if (name != null)
				index = s_SceneNames.IndexOf(name);
			if (index < 0 || index >= s_SceneBuilders.Count)
			{
				LogError("Level '" + (name ?? index.ToString()) + "' (-1) couldn't be loaded because it has not been added to the build settings.\nTo add a level to the build settings use the menu File->Build Settings...");
				return false;
			}
			s_PendingLevel = index;
			s_PendingOp = op;
			s_PendingDue = Time.s_Realtime + (op != null ? AsyncLoadSeconds : 0f);
			return true;
		}

		static void ProcessLoad()
		{
			if (s_PendingLevel < 0 || Time.s_Realtime < s_PendingDue - 1e-4f)
				return;
			int index = s_PendingLevel;
			AsyncOperation op = s_PendingOp;
			s_PendingLevel = -1;
			s_PendingOp = null;
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && ReferenceEquals(go.m_Transform.m_Parent, null) && !go.m_DontDestroyOnLoad)
					DestroyGameObject(go);
			s_PendingDestroy.RemoveAll(e => !e.Key);
			s_LoadedLevel = index;
			s_LoadedLevelName = s_SceneNames[index];
			Time.s_LevelLoadTime = Time.s_Time;
			HashSet<GameObject> before = new HashSet<GameObject>(s_Objects);
			s_DeferDepth++;
			try
			{
				s_SceneBuilders[index]();
			}
			catch (Exception e)
			{
				LogException(e);
			}
			finally
			{
				s_DeferDepth--;
			}
			foreach (GameObject go in s_Objects.ToArray())
				if (!before.Contains(go))
					RefreshObject(go);
			if (op != null)
				op.m_IsDone = true;
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.IsAlive() && mb.m_GameObject.activeInHierarchy)
				{
					MethodInfo m = Messages.FindMethod(mb.GetType(), "OnLevelWasLoaded", index, true);
					if (m != null && m.GetParameters().Length == 1)
						Messages.Invoke(mb, m, index);
				}
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (s_TypeCache.TryGetValue(name, out found))
				return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
					if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
						found = t;
				if (found != null)
					break;
			}
			s_TypeCache[name] = found;
			return found;
		}
	}
}
