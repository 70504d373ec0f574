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
		// a new process starts with the game's static caches empty
		foreach (string cache in new[] { "points", "laughBoxPoints" })
			typeof(StaticFuns).GetField(cache, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		StaticFuns.isPause = false;
		foreach (string cache in new[] { "myAvatar", "mapcom" })
			typeof(AClientApis).GetField(cache, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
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
	class MainSceneObjects : MonoBehaviour
	{
		void OnLevelWasLoaded()
		{
			if (Application.loadedLevelName != "MainScene") return;
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			GameObject uiCamera = new GameObject("UICamera");
			uiCamera.AddComponent<Camera>();
			uiCamera.AddComponent<UICamera>();
			new GameObject("ExpBox").AddComponent<ExpBoxCollider>();
			GameObject circle = Tagged("RewardCircle");
			circle.AddComponent<MeshRenderer>();
			RewardCircle rc = circle.AddComponent<RewardCircle>();
			rc.autoChangeColor = circle.AddComponent<AutoChangeColor>();
			rc.tweenP = circle.AddComponent<TweenPosition>();
			rc.cover = new GameObject("cover").AddComponent<TweenScale>();
			rc.tss = new TweenScale[8];
			for (int i = 0; i < 8; i++) rc.tss[i] = new GameObject("ts" + i).AddComponent<TweenScale>();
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

	// Start-up as Launcher joins it (tables, save, its components), then "MainScene" as LevelMgr loads it.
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
		root.AddComponent<UEventUpdater>();
		root.AddComponent<CApplicationQuit>();
		root.AddComponent<GameWeight>();
		root.AddComponent<TimeScaleMgr>();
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

	static Avatar Player { get { return AGameClient.Instance.myAvatar; } }

	static void Trigger(string sceneObject, GameObject other)
	{
		GameObject.Find(sceneObject).SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
	}

	[Fact]
	public void AShotCostsOneGoldAndMakesACoin()
	{
		EnterMainScene();
		Frames(6f);
		int gold = Player.Gold;
		int coins = Data_SceneObjs.Instance.GoldTransform.childCount;

		UI_Gold.Instance.btnShoot.SendMessage("OnPress", true);
		UI_Gold.Instance.btnShoot.SendMessage("OnPress", false);

		Assert.Equal(gold - 1, Player.Gold);
		Assert.Equal(coins + 1, Data_SceneObjs.Instance.GoldTransform.childCount);
	}

	[Fact]
	public void ACoinReachingTheBridgePaysGoldAndExperienceAndEnoughExperienceLevelsUp()
	{
		EnterMainScene();
		Frames(6f);
		int gold = Player.Gold;
		int exp = Player.Exp;

		Trigger("ExpBox", Factory_Objs.CreateThingGold());

		Assert.Equal(gold + 1, Player.Gold);
		Assert.Equal(exp + 1, Player.Exp);

		int level = Player.Level;
		Player.Exp = Player.MaxExp - 1;
		Trigger("ExpBox", Factory_Objs.CreateThingGold());

		Assert.Equal(level + 1, Player.Level);
		Assert.Equal(0, Player.Exp);
	}

	[Fact]
	public void ABoxCoinPaysItsRewardByBoxType()
	{
		EnterMainScene();
		Frames(6f);
		int gold = Player.Gold;

		Trigger("ExpBox", StaticFuns.CreateRewardBox(ENUM_BoxType.Coin5, Vector3.zero));
		Assert.Equal(gold + 5, Player.Gold);

		Trigger("ExpBox", StaticFuns.CreateRewardBox(ENUM_BoxType.VibrateCoin, Vector3.zero));
		Assert.Equal(gold + 15, Player.Gold);

		// the wall box raises the wall (or keeps it up), to come down after its time
		Trigger("ExpBox", StaticFuns.CreateRewardBox(ENUM_BoxType.Wall, Vector3.zero));
		Frames(3f);
		Assert.True(StaticFuns.Wall.GetComponent<WallLogic>().IsInvoking("Invoke_DownWallBegin"));
	}

	[Fact]
	public void ACoinHittingAMonsterTakesItsBloodAndAKillFillsTheLevelBar()
	{
		EnterMainScene();
		Frames(6f);
		MonsterEntity me = LiveMonsters().Find(m => m.monsterInfo.SkillId <= 0);
		float hp = me.curHP;
		GoldEntity coin = Factory_Objs.CreateShootGold();

		me.SendMessage("OnCollisionEnter", new Collision(coin.gameObject));

		Assert.Equal(hp - Player.RealATK, me.curHP, 3);
		Assert.True(coin.hadAttacked);

		float bar = AGameClient.Instance.mapComponent.Percentage;
		me.curHP = Player.RealATK;
		me.SendMessage("OnCollisionEnter", new Collision(Factory_Objs.CreateShootGold().gameObject));
		Frames(1f);

		Assert.True(AGameClient.Instance.mapComponent.Percentage > bar);
	}

	[Fact]
	public void EachItemButtonSpendsItsItemAndActs()
	{
		EnterMainScene();
		Frames(6f);
		foreach (ENUM_Item item in new[] { ENUM_Item.Vibration, ENUM_Item.PushLong, ENUM_Item.WallUp, ENUM_Item.PickMonster })
			AClientApis.AddItem((int)item, 1);
		int vibrate = AClientApis.GetItem((int)ENUM_Item.Vibration).count;

		UI_Gold.Instance.btnZhendong.SendMessage("OnClick");
		Assert.Equal(vibrate - 1, AClientApis.GetItem((int)ENUM_Item.Vibration).count);

		int pick = AClientApis.GetItem((int)ENUM_Item.PickMonster).count;
		UI_Gold.Instance.btnPickUpMonster.SendMessage("OnClick");
		FrameLoop.RunFrame(0.05f);
		Assert.Equal(pick - 1, AClientApis.GetItem((int)ENUM_Item.PickMonster).count);
		Assert.NotNull(PickUpMonster.Instance);

		int wall = AClientApis.GetItem((int)ENUM_Item.WallUp).count;
		UI_Gold.Instance.btnRoseWall.SendMessage("OnClick");
		Assert.Equal(wall - 1, AClientApis.GetItem((int)ENUM_Item.WallUp).count);

		int push = AClientApis.GetItem((int)ENUM_Item.PushLong).count;
		UI_Gold.Instance.btnPushLong.SendMessage("OnClick");
		Assert.Equal(push - 1, AClientApis.GetItem((int)ENUM_Item.PushLong).count);
	}
}
