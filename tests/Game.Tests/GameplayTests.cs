using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game screen through the game's own classes: Level_Normal started for "MainScene" as LevelMgr starts it,
// with the tagged objects the scene holds and the physics callbacks the engine would send.
public class GameplayTests : IDisposable
{
	readonly string dataPath = Path.Combine(Path.GetTempPath(), "gameplay-tests-" + Guid.NewGuid().ToString("N"));

	public GameplayTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		FrameLoop.Reset();
	}

	public void Dispose()
	{
		FrameLoop.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}

	static void FreshTable<T>(string name) where T : Excel_Base<T>, new()
	{
		typeof(Excel_Base<T>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Excel_Base<T>.Instance.LoadData(name);
	}

	// What the "MainScene" scene holds: the objects the game finds by tag.
	internal class MainSceneObjects : MonoBehaviour
	{
		void OnLevelWasLoaded()
		{
			if (Application.loadedLevelName != "MainScene") return;
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			GameObject table = Tagged("ZhuanTai");
			table.AddComponent<TableRotate>();
			for (int i = 0; i < 7; i++) Tagged("MonsterPoint").name = "MonsterPoint" + i;
			foreach (GameObject p in GameObject.FindGameObjectsWithTag("MonsterPoint")) p.transform.parent = table.transform;
			Tagged("LaughBoxPoint");
			Tagged("Bridge").AddComponent<BottomColliderLogic>();
			Tagged("Wall").AddComponent<WallLogic>();
			Tagged("ShootGoldModel").AddComponent<ShootGoldAnimation>();
			Tagged("PushBox").AddComponent<PushingBenchLogic>();
			Tagged("ModuleHitPoint");
			Tagged("Moon").AddComponent<DayAndNightLogic>();
			GameObject weather = Tagged("Weather");
			Inactive("FX_Rain", weather).AddComponent<RainWeather>();
			Inactive("snow", weather).AddComponent<SnowWeather>();
		}

		static GameObject Inactive(string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			go.transform.parent = parent.transform;
			return go;
		}

		static GameObject Tagged(string tag)
		{
			return new GameObject(tag) { tag = tag };
		}
	}

	static void Frames(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.05f) FrameLoop.RunFrame(0.05f);
	}

	// Start-up as Launcher joins it (tables, save, LevelMgr), then "MainScene" as LevelMgr loads it.
	static void EnterMainScene()
	{
		FreshTable<Excel_Monster>("monster");
		FreshTable<Excel_Level>("level");
		FreshTable<Excel_Hero>("hero");
		FreshTable<Excel_SevenReward>("SevenReward");
		FreshTable<Excel_Shop>("Shop");
		FreshTable<Excel_TimeLimit>("TimeLimit");
		AGameClient.Instance = null;
		GameObject root = new GameObject("GameUIRoot");
		UnityEngine.Object.DontDestroyOnLoad(root);
		root.AddComponent<MainSceneObjects>();
		root.AddComponent<GameDataManager>().StartLoadFromDisk(() => { });
		root.AddComponent<LevelMgr>();
		LevelMgr.LData = null;
		LevelMgr.LData.levelName = "MainScene";
		LevelMgr.LData.type = LevelData.LevelType.Normal;
		Application.LoadLevel("MainScene");
		FrameLoop.RunFrame(0.05f);
	}

	static List<MonsterEntity> LiveMonsters()
	{
		return StaticFuns.GetAllLifeMonster();
	}

	[Fact]
	public void EnteringMainSceneBuildsTheGameScreenAndTheMonstersComeOnTheTurntable()
	{
		EnterMainScene();

		Assert.NotNull(Level_Normal.Instance);
		Assert.NotNull(UI_Gold.Instance);
		Assert.True(StaticFuns.ZhuanTai.isSpeedUp);
		Assert.Empty(LiveMonsters());

		Frames(6f);

		Assert.False(StaticFuns.ZhuanTai.isSpeedUp);
		Assert.NotEmpty(LiveMonsters());
		foreach (MonsterEntity me in LiveMonsters())
			Assert.Equal(StaticFuns.MonsterPoints[me.monsterInfo.posIndex].transform, me.transform.parent);
	}
}
