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
		public static bool runInBackground { get; set; }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static bool isLoadingLevel { get { return World.pendingLevel != null; } }
		public static string version { get { return "1.0"; } }
		public static string bundleIdentifier { get { return "com.shootmonster"; } }
		public static string identifier { get { return bundleIdentifier; } }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Chinese;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		public static string temporaryCachePath { get { return Path.GetTempPath(); } }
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
		public static void LoadLevel(int index) { World.pendingLevel = index < levels.Count ? levels[index] : index.ToString(); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return loading = new LevelLoad();
		}
		class LevelLoad : AsyncOperation { }
		static LevelLoad loading;

		internal static void DoLoadLevel()
		{
			string name = World.pendingLevel;
			World.pendingLevel = null;
			World.DestroySceneObjects();
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
			loadedLevel = levels.IndexOf(name);
			Time.LevelLoaded();
			World.SendToAll("OnLevelWasLoaded", loadedLevel);
			if (loading != null) { loading.isDone = true; loading = null; }
		}

		public static void Quit()
		{
			FrameLoop.QuitRequested = true;
			if (quitSent) return;
			quitSent = true;
			World.SendToAll("OnApplicationQuit", null);
		}
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void CaptureScreenshot(string filename) { Debug.Log("CaptureScreenshot: " + filename); }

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
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17, WP8Player = 18
	}
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
	}
}
