using System;
using System.Collections.Generic;
using UnityEngine;

// The game screen as a test reaches it: the "MainScene" scene's objects (the ones the game finds by tag, made when
// the scene loads, as the engine would load them), start-up as Launcher joins it, then "MainScene" as LevelMgr
// loads it; and the physics callbacks the engine would send.
public static class MainScene
{
	public static Avatar Player { get { return AGameClient.Instance.myAvatar; } }
	public static MapComponent Map { get { return AGameClient.Instance.mapComponent; } }

	/// <summary>The time page's answer as NetWarkTimeMrg keeps it: seconds since 1970 that read, 8 hours on, as
	/// this clock.</summary>
	public static void NetworkTimeIsNow(int daysOn = 0)
	{
		// The stored count reads as this clock once 8 hours are added, so it is taken 8 hours
		// back. At 20:00 here it holds the seconds for 12:00. daysOn moves it whole days, forward
		// or back.
		Player.TimeStamp = ApiDateTime.SecondsFromBegin(DateTime.Now.AddHours(-8).AddDays(daysOn));
	}

	// What the "MainScene" scene holds.
	internal class SceneObjects : MonoBehaviour
	{
		void OnLevelWasLoaded()
		{
			// The callback fires for every level loaded; building these objects on any other level
			// would leave a second set of tagged objects for the game to find.
			if (Application.loadedLevelName != "MainScene") return;
			RenderSettings.fogColor = Color.white;
			// The tag lets Camera.main reach it.
			new GameObject("Main Camera") { tag = "MainCamera", transform = { position = new Vector3(0, 0, -10) } }.AddComponent<Camera>();
			new GameObject("ExpBox").AddComponent<ExpBoxCollider>();
			new GameObject("RewardBoxHole").AddComponent<RewordBoxCollider>();
			GameObject circle = Tagged("RewardCircle");
			circle.AddComponent<MeshRenderer>();
			RewardCircle rc = circle.AddComponent<RewardCircle>();
			rc.autoChangeColor = circle.AddComponent<AutoChangeColor>();
			rc.tweenP = circle.AddComponent<TweenPosition>();
			rc.cover = new GameObject("cover").AddComponent<TweenScale>();
			// Eight scale tweens, each on an object of its own.
			rc.tss = new TweenScale[8];
			for (int i = 0; i < 8; i++) rc.tss[i] = new GameObject("ts" + i).AddComponent<TweenScale>();
			// seven points round the turntable, which carries them round: the boss's (0) starts at the front, 3 and 4 at the back
			GameObject table = Tagged("ZhuanTai");
			table.AddComponent<TableRotate>();
			for (int i = 0; i < 7; i++)
			{
				GameObject p = Tagged("MonsterPoint");
				p.name = "MonsterPoint" + i;
				p.transform.parent = table.transform;
				// A circle of radius 3, one seventh of a turn apart. Point 0 sits at (0, 0, -3);
				// points 3 and 4 sit at about (±1.30, 0, 2.70), the only ones past z = 1.6 before
				// the table turns. Points 2 and 5 sit at z ≈ 0.67.
				p.transform.localPosition = new Vector3(3 * Mathf.Sin(i * Mathf.PI * 2 / 7), 0, -3 * Mathf.Cos(i * Mathf.PI * 2 / 7));
			}
			// Only found by tag, so no component.
			Tagged("LaughBoxPoint");
			Tagged("Bridge").AddComponent<BottomColliderLogic>();
			Tagged("Wall").AddComponent<WallLogic>();
			Tagged("ShootGoldModel").AddComponent<ShootGoldAnimation>();
			Tagged("PushBox").AddComponent<PushingBenchLogic>();
			Tagged("ModuleHitPoint");
			GameObject moon = Tagged("Moon");
			DayAndNightLogic dn = moon.AddComponent<DayAndNightLogic>();
			dn.day = Color.white;
			dn.night = new Color(0f, 0f, 1f);
			dn.fcc = moon.AddComponent<FogColorChange>();
			dn.fcc.enabled = false;
			new GameObject("NightWitch") { transform = { localEulerAngles = new Vector3(0, 180, 0) } }.AddComponent<NightWitch>();
			GameObject weather = Tagged("Weather");
			// Rain and snow share one material, so reading the coins' friction from either covers
			// both.
			PhysicMaterial coins = new PhysicMaterial();
			// The weathers start inactive, and the tests reach them by these names under Weather.
			Inactive("FX_Rain", weather).AddComponent<RainWeather>().pm = coins;
			Inactive("snow", weather).AddComponent<SnowWeather>().pm = coins;
		}

		static GameObject Inactive(string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			// Deactivated before any component is added, so the weather's Awake and OnEnable wait
			// until the game turns it on.
			go.SetActive(false);
			go.transform.parent = parent.transform;
			return go;
		}

		static GameObject Tagged(string tag)
		{
			// Name and tag match, so a lookup by either reaches it.
			return new GameObject(tag) { tag = tag };
		}
	}

	/// <summary>Start-up as Launcher joins it (tables, save, its components), then "MainScene" as LevelMgr loads
	/// it. <paramref name="save"/> stands for what an earlier run left in the save (applied once it is loaded).</summary>
	public static void Enter(Action save = null)
	{
		TestWorld.LoadTables();
		GameObject root = TestWorld.UIRoot();
		// The root outlives the level load, and SceneObjects on it with it.
		UnityEngine.Object.DontDestroyOnLoad(root);
		// Added before GotoLevel, so its OnLevelWasLoaded sees "MainScene" load.
		root.AddComponent<SceneObjects>();
		root.AddComponent<GameDataManager>().StartLoadFromDisk(() => { });
		// Applied after the load from disk, so the loaded save cannot overwrite it, and before
		// LevelMgr starts, so the level is built from it.
		if (save != null) save();
		root.AddComponent<LevelMgr>();
		root.AddComponent<UEventUpdater>();
		root.AddComponent<CApplicationQuit>();
		root.AddComponent<GameWeight>();
		root.AddComponent<TimeScaleMgr>();
		root.AddComponent<Util_SDK>();
		LevelMgr.GotoLevel("MainScene", LevelData.LevelType.Normal);
		// One 0.05 s frame lets the level load go through.
		FrameLoop.RunFrame(0.05f);
	}

	/// <summary>The game screen as the player reaches it: gold mode from the main screen, with what the scene
	/// "MainScene" holds. <paramref name="save"/> stands for what the save holds by then.</summary>
	public static void StartToGameScreen(Action save = null)
	{
		// the scene's objects are there before LevelMgr hears of the scene, as the engine loads them first
		TestWorld.StartToMainScreen(root => root.AddComponent<SceneObjects>());
		// Applied before the tap, so the game screen opens on this save.
		if (save != null) save();
		TestWorld.Tap("mBtnBeginGame");
		// RunUntil gives up with false; throwing here keeps a test from reading a screen that
		// never came.
		if (!TestWorld.RunUntil(() => UI_Gold.Instance != null)) throw new Exception("the game screen never opened");
		TestWorld.Frames(1f);
	}

	/// <summary>Marks tutorials as already seen (their flags in PlayerPrefs, as GuideMgr keeps them).</summary>
	public static void GuidesSeen(params string[] guides)
	{
		// 1 marks a guide as seen.
		foreach (string g in guides) PlayerPrefs.SetInt(g, 1);
	}

	public static List<MonsterEntity> LiveMonsters()
	{
		return StaticFuns.GetAllLifeMonster();
	}

	/// <summary>What NGUI sends a button for a tap: its press and release.</summary>
	public static void Press(GameObject button)
	{
		// Press, then release, in this order; either one alone is not a tap.
		button.SendMessage("OnPress", true);
		button.SendMessage("OnPress", false);
	}

	/// <summary>The engine's OnTriggerEnter: <paramref name="other"/>'s collider enters the scene object's trigger.</summary>
	public static void Trigger(string sceneObject, GameObject other)
	{
		// GameObject.Find only returns active objects.
		GameObject.Find(sceneObject).SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
	}

	/// <summary>The engine's OnCollisionEnter on <paramref name="target"/>, hit by <paramref name="other"/>.</summary>
	public static void Collide(Component target, GameObject other)
	{
		target.SendMessage("OnCollisionEnter", new Collision(other));
	}
}
