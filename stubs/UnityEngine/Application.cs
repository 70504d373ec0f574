// Stand-in for Unity's Application: LoadLevel (at the next frame: destroys the scene's objects, keeps
// DontDestroyOnLoad ones, sends OnLevelWasLoaded; scenes hold nothing), loadedLevelName, a desktop platform,
// Quit (sets FrameLoop.QuitRequested), OpenURL (logs), persistentDataPath (UNITY_PERSISTENT_DATA_PATH if set).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static readonly List<string> levels = new List<string>();
		static bool quitSent;

		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		public static int targetFrameRate { get; set; } = -1;
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ShootMonster");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { World.pendingLevel = name; }

		internal static void DoLoadLevel()
		{
			string name = World.pendingLevel;
			World.pendingLevel = null;
			World.DestroySceneObjects();
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
			// loadedLevel here is the order in which each name was first loaded, starting at 0. It
			// is not the scene's index in the build settings, as it is in Unity.
			loadedLevel = levels.IndexOf(name);
			World.SendToAll("OnLevelWasLoaded", loadedLevel);
		}

		public static void Quit()
		{
			FrameLoop.QuitRequested = true;
			if (quitSent) return;
			quitSent = true;
			World.SendToAll("OnApplicationQuit", null);
		}
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		internal static void ResetState()
		{
			loadedLevelName = "";
			loadedLevel = 0;
			quitSent = false;
			platform = RuntimePlatform.WindowsPlayer;
		}
	}

	public enum RuntimePlatform
	{
		WindowsPlayer = 2, Android = 11
	}
}
