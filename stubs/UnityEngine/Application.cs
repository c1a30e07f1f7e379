// Stand-in for UnityEngine.Application and RuntimePlatform (plain engine stand-in: scenes registered by the host).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		XBOX360 = 10,
		PS3 = 9,
		Android = 11,
		LinuxPlayer = 13,
		FlashPlayer = 15,
		MetroPlayerX86 = 18,
		WP8Player = 20
	}

	public sealed partial class Application
	{
		static string s_StreamingAssetsPath;

		public static RuntimePlatform platform
		{
			get { return EngineHost.Platform; }
		}

		public static bool isPlaying
		{
			// This is always true here, while in Unity it is false in the editor outside play
			// mode.
			get { return true; }
		}

		public static bool isEditor
		{
			get { return EngineHost.Platform == RuntimePlatform.WindowsEditor || EngineHost.Platform == RuntimePlatform.OSXEditor; }
		}

		public static int loadedLevel
		{
			get { return EngineHost.s_LoadedLevel; }
		}

		public static string loadedLevelName
		{
			get { return EngineHost.s_LoadedLevelName; }
		}

		public static int levelCount
		{
			get { return EngineHost.s_SceneNames.Count; }
		}

		public static string streamingAssetsPath
		{
			get
			{
				// Unlike Unity, which derives this path from the player's data folder, this is the
				// StreamingAssets folder beside the first parent folder holding Game.slnx.
				if (s_StreamingAssetsPath == null)
					s_StreamingAssetsPath = Path.Combine(FindRepoRoot(), "StreamingAssets").Replace('\\', '/');
				return s_StreamingAssetsPath;
			}
		}

		static string FindRepoRoot()
		{
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				DirectoryInfo dir = new DirectoryInfo(start);
				while (dir != null)
				{
					if (File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
						return dir.FullName;
					dir = dir.Parent;
				}
			}
			return Directory.GetCurrentDirectory();
		}

		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(int index)
		{
			EngineHost.RequestLoad(index, null, null);
		}

		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(string name)
		{
			EngineHost.RequestLoad(-1, name, null);
		}

		[Obsolete("Use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation();
			return EngineHost.RequestLoad(index, null, op) ? op : null;
		}

		[Obsolete("Use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			return EngineHost.RequestLoad(-1, levelName, op) ? op : null;
		}

		public static void Quit()
		{
			EngineHost.QuitRequested = true;
		}
	}
}
