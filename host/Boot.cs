using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's world in code: the scenes (the boot scene that loads scene 1, the menu
/// scene "Start", the levels and "Null") and the prefabs the menu scene's inspector holds.
/// </summary>
public static class Boot
{
	/// <summary>The first screen: UIManager.uiState as the menu scene's inspector sets it.</summary>
	public static UIManager.UISTATE FirstMenu = UIManager.UISTATE.WaitStart;

	/// <summary>
	/// A fresh world, as a new start of the game: statics of the game's code back to their
	/// initial values, the scenes registered, scene 0 loaded, then one second of frames so the
	/// first screen has started.
	/// </summary>
	public static void Start(bool android, string prefsFile, UIManager.UISTATE first)
	{
		EngineHost.Reset();
		Kit.Clear();
		ResetStatics(typeof(UIManager).Assembly);
		EngineHost.LogSink = Commands.Log;
		EngineHost.Platform = android ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
		EngineHost.PrefsFile = prefsFile;
		FirstMenu = first;

		EngineHost.RegisterScene("Boot", BuildBoot);
		EngineHost.RegisterScene("Start", BuildStart);
		Levels.Register();
		EngineHost.DefineLayer(Planes.PCPlaneLayer, "PCPlane");
		DebugScene.Register();
		InventoryScene.Register();
		WarFXScene.Register();

		Application.LoadLevel(0);
		EngineHost.Step();
		EngineHost.Advance(1f);
		Commands.Mark();
	}

	/// <summary>Scene 0: the script that loads scene 1 at once.</summary>
	static void BuildBoot()
	{
		GameObject go = new GameObject("Boot");
		go.AddComponent<NewBehaviourScript>();
	}

	/// <summary>
	/// Scene 1: the persistent "UIManager" object (UIManager, MMSDK, AudioSource) holding the UI
	/// root with its camera and uiParent, the menu animation and its camera, PCManager and the
	/// debug HUD; and the scene's main camera. Built inactive and woken at the end, as a scene
	/// load would, so that every reference is set before Awake.
	/// </summary>
	static void BuildStart()
	{
		GameObject ui = new GameObject("UIManager");
		ui.SetActive(false);
		AudioSource audio = ui.AddComponent<AudioSource>();
		audio.playOnAwake = false;

		GameObject camGo = Kit.Child(ui, "UI Root (2D)/Camera");
		Camera uiCamera = camGo.AddComponent<Camera>();
		uiCamera.orthographic = true;
		uiCamera.orthographicSize = 1f;
		camGo.AddComponent<UICamera>();
		GameObject uiParent = Kit.Child(camGo, "UIParent");
		GameObject texEffects = Kit.Child(camGo, "TexEffects");

		GameObject anima = Kit.Child(ui, "UIAnima");
		anima.tag = "UIAnimaTag";
		Animation animation = anima.AddComponent<Animation>();
		animation.AddClip(new AnimationClip(), "MainMenuLoop");
		GameObject animaCamera = Kit.Child(ui, "UIAnimaCamera");
		animaCamera.tag = "uiAnimaCameraTag";
		animaCamera.AddComponent<Camera>();

		PCManager pcm = Kit.Add<PCManager>(ui, "PCManager");
		pcm.pc = Planes.Data();
		pcm.shieldPrefab = Planes.ShieldPrefab().transform;
		pcm.exp = Planes.Blank("Explosion");
		pcm.miss = Planes.Blank("Miss");

		Kit.Add<YWTest>(ui, "YWTest");
		DebugScene.Hud(camGo);

		UIManager m = ui.AddComponent<UIManager>();
		ui.AddComponent<MMSDK>();
		m.uiState = FirstMenu;
		m.uiParent = uiParent.transform;
		m.texEffectsParent = texEffects.transform;
		m.uiCamera = uiCamera;
		m.music = new AudioClip[4];
		for (int i = 0; i < m.music.Length; i++)
		{
			m.music[i] = NewClip("music" + i);
		}
		m.audioClip = NewClip("zhadan");
		m.audioClipboom = NewClip("boom");
		m.ZhaDanEx = Planes.Blank("ZhaDanEx");
		m.ribenqi = Planes.Blank("ribenqi");
		m.winTipPrefab = Planes.Blank("WinTip").transform;
		m.packagePrefab = Planes.Blank("package");
		m.giftObj = Screens.GiftPrefab().transform;
		m.unlockLevelsObj = Screens.UnlockLevelsPrefab();
		m.currentMenu = Menus();

		ui.SetActive(true);

		GameObject main = new GameObject("Main Camera");
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
	}

	/// <summary>One entry per UIManager.UISTATE, in the enum's order: prefab and depth.</summary>
	static UIMenu[] Menus()
	{
		Func<GameObject>[] builds =
		{
			Screens.WaitStartPrefab,
			Screens.MainMenuPrefab,
			Screens.SelectPlanePrefab,
			Screens.SelectLevelsPrefab,
			Screens.LoadingPrefab,
			Screens.GameRunPrefab,
			Screens.PausePrefab,
			Screens.SettingPrefab,
			Screens.GameWinPrefab,
			Screens.GameFailPrefab,
			Screens.ShopPrefab,
			Screens.HelpPrefab,
			Screens.AboutPrefab,
			Screens.AchievementPrefab,
			Screens.BillingPrefab,
			Screens.GuidePrefab,
		};
		float[] depths = { 0, 0, 0, -10, -50, 0, -100, -100, -100, -100, -300, -50, -50, -50, -400, -200 };
		UIMenu[] menus = new UIMenu[builds.Length];
		for (int i = 0; i < menus.Length; i++)
		{
			menus[i] = new UIMenu();
			menus[i].obj = builds[i]().transform;
			menus[i].depth = depths[i];
		}
		return menus;
	}

	static AudioClip NewClip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	static Dictionary<FieldInfo, object> initial;

	/// <summary>
	/// Static fields of the game's code back to what a new process has: the first call records
	/// them (after the static initializers), later calls put copies of those values back.
	/// </summary>
	static void ResetStatics(Assembly assembly)
	{
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in assembly.GetTypes())
			{
				if (t.IsGenericTypeDefinition)
				{
					continue;
				}
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral)
					{
						initial[f] = Copy(f.GetValue(null));
					}
				}
			}
			return;
		}
		foreach (KeyValuePair<FieldInfo, object> kv in initial)
		{
			if (!kv.Key.IsInitOnly)
			{
				kv.Key.SetValue(null, Copy(kv.Value));
			}
			else if (kv.Value is Array)
			{
				Array.Copy((Array)kv.Value, (Array)kv.Key.GetValue(null), ((Array)kv.Value).Length);
			}
			else if (kv.Value is IList && ((IList)kv.Value).Count == 0)
			{
				((IList)kv.Key.GetValue(null)).Clear();
			}
			else if (kv.Value is IDictionary && ((IDictionary)kv.Value).Count == 0)
			{
				((IDictionary)kv.Key.GetValue(null)).Clear();
			}
		}
	}

	/// <summary>Arrays are copied; empty lists and dictionaries are made anew; the rest is kept.</summary>
	static object Copy(object v)
	{
		if (v is Array)
		{
			return ((Array)v).Clone();
		}
		if ((v is IList || v is IDictionary) && ((ICollection)v).Count == 0 && v.GetType().GetConstructor(Type.EmptyTypes) != null)
		{
			return Activator.CreateInstance(v.GetType());
		}
		return v;
	}
}
