using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// What a test needs to run the game as the player would: a fresh process (the game's static state back to its
// start, an empty world, its own save folder), the start as examples/Player makes it, frames, and taps.
public static class TestWorld
{
	static readonly Assembly game = typeof(Launcher).Assembly;

	// the game's statics as the process loaded them, taken before any test runs
	static readonly List<KeyValuePair<FieldInfo, object>> atLoad = new List<KeyValuePair<FieldInfo, object>>();

	/// <summary>
	/// Runs once when the test assembly loads, before any test, so atLoad holds the untouched
	/// values.
	/// </summary>
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void TakeStaticsAtLoad()
	{
		// the tests' thread waits between frames: a WWW's answer must not wait on the pool's slow growth meanwhile
		System.Threading.ThreadPool.SetMinThreads(32, 32);
		foreach (Type t in StaticTypes())
		{
			// Runs static initializers now; otherwise a type not touched yet would be recorded
			// with default values, and its initializer would not run again later.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			// Constants and readonly statics are not recorded, so they are never restored.
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					atLoad.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
		}
	}

	/// <summary>A new process: the game's statics as at load (collections new and as they were), an empty
	/// world, and a save folder of its own unless one is given (a second run over the same save).</summary>
	public static string FreshProcess(string dataPath = null)
	{
		if (dataPath == null)
			dataPath = Path.Combine(Path.GetTempPath(), "shootmonster-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		FrameLoop.Reset();
		foreach (KeyValuePair<FieldInfo, object> kv in atLoad)
		{
			object value = kv.Value;
			// The saved collections are copied, never handed out, so a test's changes never reach
			// atLoad. The copy is shallow, and a collection type needs a constructor that takes
			// the collection.
			if (value is Array)
				value = ((Array)value).Clone();
			else if (value is System.Collections.ICollection)
				value = Activator.CreateInstance(value.GetType(), value);
			kv.Key.SetValue(null, value);
		}
		FrameLoop.Reset();
		return dataPath;
	}

	// the game's types and the closed generic bases (Excel_Base<Excel_Monster> ...) that hold statics
	static IEnumerable<Type> StaticTypes()
	{
		// A closed base reached from several subclasses is recorded only once.
		HashSet<Type> types = new HashSet<Type>();
		foreach (Type t in game.GetTypes())
		{
			// Open generic types have no static storage to read.
			if (!t.ContainsGenericParameters) types.Add(t);
			for (Type b = t.BaseType; b != null && b.Assembly == game; b = b.BaseType)
				if (b.IsGenericType && !b.ContainsGenericParameters) types.Add(b);
		}
		return types;
	}

	/// <summary>A local port that nothing listens on (at the time asked).</summary>
	public static int FreePort()
	{
		// Port 0 lets the OS choose. The listener stops at once, so the port may be taken later.
		System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		l.Start();
		int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>The next run over the same save: a fresh process whose GameDataManager loads it.</summary>
	public static void NextRunLoadsTheSave(string dataPath)
	{
		FreshProcess(dataPath);
		new GameObject("GameUIRoot").AddComponent<GameDataManager>().StartLoadFromDisk(null);
	}

	/// <summary>The start, as examples/Player makes it: GameUIRoot with Launcher.</summary>
	public static GameObject Launch()
	{
		GameObject root = UIRoot();
		root.AddComponent<Launcher>();
		return root;
	}

	/// <summary>The first scene's GameUIRoot, NGUI's UI root, with its child Camera (Camera, UICamera).</summary>
	public static GameObject UIRoot()
	{
		GameObject root = new GameObject("GameUIRoot");
		GameObject camera = new GameObject("Camera");
		camera.transform.parent = root.transform;
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		return root;
	}

	/// <summary>The config tables, as Launcher.LoadExcel loads them.</summary>
	public static void LoadTables()
	{
		Excel_Base<Excel_Monster>.Instance.LoadData("monster");
		Excel_Base<Excel_Level>.Instance.LoadData("level");
		Excel_Base<Excel_Hero>.Instance.LoadData("hero");
		Excel_Base<Excel_SevenReward>.Instance.LoadData("SevenReward");
		Excel_Base<Excel_Shop>.Instance.LoadData("Shop");
		Excel_Base<Excel_TimeLimit>.Instance.LoadData("TimeLimit");
	}

	/// <summary>Runs frames of 1/20 s (or the step given) for the given game time.</summary>
	public static void Frames(float seconds, float step = 0.05f)
	{
		// Float steps: Frames(1f) runs about 20 frames, possibly one more through rounding.
		for (float t = 0; t < seconds; t += step)
			FrameLoop.RunFrame(step);
	}

	/// <summary>Runs frames until the condition holds; false if it never did within the game time given. A WWW
	/// answers on the network's time, so waiting for one also waits a little on the wall clock.</summary>
	public static bool RunUntil(Func<bool> condition, float seconds = 30f)
	{
		for (float t = 0; t < seconds; t += 0.05f)
		{
			if (condition()) return true;
			FrameLoop.RunFrame(0.05f);
			// Gives a pending WWW answer some wall-clock time between frames.
			System.Threading.Thread.Sleep(1);
		}
		// One last check after the final frame.
		return condition();
	}

	/// <summary>Launches the game (with what the loaded scene adds to its root) and runs it until the main screen
	/// is open.</summary>
	public static UI_Main StartToMainScreen(Action<GameObject> scene = null)
	{
		GameObject root = Launch();
		if (scene != null) scene(root);
		if (!RunUntil(() => Live<UI_Main>() != null, 60f))
			throw new Exception("the main screen never opened");
		Frames(0.5f);
		return Live<UI_Main>();
	}

	/// <summary>Taps a live, active GameObject by name or by the end of its path, as the Player does.</summary>
	public static GameObject Tap(string path)
	{
		GameObject go = Find(path);
		if (go == null) throw new Exception("nothing to tap named " + path);
		return Tap(go);
	}

	/// <summary>Taps the GameObject (the OnClick message NGUI sends), then runs a frame.</summary>
	public static GameObject Tap(GameObject go)
	{
		// DontRequireReceiver: tapping an object with no OnClick handler does nothing and raises
		// no error.
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		FrameLoop.RunFrame(0.05f);
		return go;
	}

	/// <summary>The tip a reward waits on: taps its OK button. False when no tip came.</summary>
	public static bool TapTipOk()
	{
		if (UI_Tishi.Instance == null) return false;
		Tap("UI_Tishi/btnOk");
		return true;
	}

	/// <summary>The first live, active object's component of that type.</summary>
	public static T Live<T>() where T : Component
	{
		// FindObjectsOfType returns only active objects; with several, which one comes first is
		// not fixed.
		return (T)UnityEngine.Object.FindObjectsOfType(typeof(T)).FirstOrDefault();
	}

	public static GameObject Find(string path)
	{
		// The first match wins. The "/" keeps "btnOk" from matching a name like "xbtnOk".
		return FrameLoop.LiveObjects().FirstOrDefault(g => g.activeInHierarchy
			&& (PathOf(g) == path || PathOf(g).EndsWith("/" + path)));
	}

	static string PathOf(GameObject go)
	{
		// Instantiated prefabs are named "(Clone)"; removing that lets paths use prefab names.
		string path = go.name.Replace("(Clone)", "");
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			path = t.name.Replace("(Clone)", "") + "/" + path;
		return path;
	}
}

/// <summary>A test of the game: it starts in a fresh process, offline (its proxy a local port nothing listens on, so
/// no outside host is reached), with a save folder of its own, and keeps what the game logs in <see cref="log"/>;
/// afterwards the world is emptied and the folder removed.</summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// One port for the whole run; requests to it are refused locally instead of reaching any
	/// outside host.
	/// </summary>
	static readonly string noServer = "http://127.0.0.1:" + TestWorld.FreePort();
	protected readonly string dataPath;
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("HTTP_PROXY", noServer);
		dataPath = TestWorld.FreshProcess();
		// Game output goes to log until Dispose restores the console.
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Environment.SetEnvironmentVariable("HTTP_PROXY", null);
		Environment.SetEnvironmentVariable("APP_VERSION_NAME", null);
		SystemInfo.deviceUniqueIdentifier = null; // the machine's own again
		Localization.language = "Chinese"; // the stand-in's language is no game static: a new start sets it
		FrameLoop.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}
}
