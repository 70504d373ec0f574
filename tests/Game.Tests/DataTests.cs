using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game's data and framework classes: config tables, the save, events, WWW.
public class DataTests : GameTest
{
	[Fact]
	public void ShippedTablesLoadAndAnswerLookUps()
	{
		TestWorld.LoadTables();

		Assert.Equal("Monster_Slime", Excel_Monster.Instance.GetMonsterById(1).prefabName);
		Assert.NotNull(Excel_Monster.Instance.GetMonsterById(1000));
		NormalLevel first = (NormalLevel)Excel_Level.Instance.GetLevelModelByID(1);
		Assert.False(first.isBossLevel);
		Assert.Equal(first.monsterList.Count, first.monsterSkillList.Count);
		BossLevel boss = (BossLevel)Excel_Level.Instance.GetLevelModelByID(2);
		Assert.Equal(0, boss.initPosL[0]);
		Assert.NotNull(Excel_Monster.Instance.GetMonsterById(boss.initMonsterL[0]));
		Assert.True(boss.bossLevelReward.ContainsKey(8));
		Assert.True(Excel_Hero.Instance.GetHeroDataByLevel(2).heroExp > 0);
		for (int day = 1; day <= 7; day++) Assert.NotNull(Excel_SevenReward.Instance.GetSevenDataByDay(day));
		foreach (ShopType type in Enum.GetValues(typeof(ShopType)))
			Assert.NotEmpty(Excel_Shop.Instance.GetShopListByType(type));
		Assert.Equal(ShopType.Diamond, Excel_Shop.Instance.GetShopDataByID(101).type);
		TimeLimitData pack = Excel_TimeLimit.Instance.GetTimeLimitDataByID(2000);
		Assert.NotEmpty(pack.itemDic);
		Assert.Equal(3, Excel_TimeLimit.Instance.GetNextBigTypeData(pack.id).bigType);
		Assert.Equal(2, Excel_TimeLimit.Instance.GetNextSmallTypeData(pack.id).smallType);
	}

	[Fact]
	public void FirstStartMakesANewPlayerAndASaveLoadsBack()
	{
		TestWorld.LoadTables();
		bool loaded = false;
		new GameObject("GameUIRoot").AddComponent<GameDataManager>().StartLoadFromDisk(() => loaded = true);

		Assert.True(loaded);
		Avatar avatar = AGameClient.Instance.myAvatar;
		Assert.True(AGameClient.Instance.isFirstInstall);
		Assert.Equal(1, avatar.Level);
		Assert.True(avatar.Gold > 0);
		Assert.Equal(new List<int> { 1 }, avatar.myHeroList);
		Assert.Equal(7, AGameClient.Instance.mapComponent.monsterList.Count);

		avatar.Gold = 345;
		avatar.Diamond = 67;
		avatar.Level = 8;
		avatar.myHeroList.Add(2);
		AGameClient.Instance.mapComponent.thingList.Add(new ThingInfo { Id = 100, position = new Vector3(1f, 2f, 3f) });
		GameDataManager.Save();

		// The next run: a new process, the same folder.
		TestWorld.NextRunLoadsTheSave(dataPath);

		avatar = AGameClient.Instance.myAvatar;
		Assert.Equal(345, avatar.Gold);
		Assert.Equal(67, avatar.Diamond);
		Assert.Equal(8, avatar.Level);
		Assert.Equal(new List<int> { 1, 2 }, avatar.myHeroList);
		List<ThingInfo> things = AGameClient.Instance.mapComponent.thingList;
		Assert.Equal(2f, things[things.Count - 1].position.y);
	}

	[Fact]
	public void EventsReachHandlersUntilUnregistered()
	{
		List<object> got = new List<object>();
		EventCallBack handler = eb => got.Add(eb.eventValue);
		EventListener.Instance.RegistEventListener("EventGoldChange", handler);
		EventListener.Instance.DispatchEvent("EventGoldChange", 5);
		EventListener.Instance.UnregistEventListener("EventGoldChange", handler);
		EventListener.Instance.DispatchEvent("EventGoldChange", 6);

		Assert.Equal(new List<object> { 5 }, got);
	}

	[Fact]
	public void WWWCallsBackWithFileTextAndNullOnTimeout()
	{
		Directory.CreateDirectory(dataPath);
		string file = Path.Combine(dataPath, "config.txt");
		File.WriteAllText(file, "verify|1.0\n######");
		string fileText = null;
		WWWHelper.Instance.CreateWWW(new Uri(file).AbsoluteUri, www => fileText = www.text, 5, false);

		// The config server answers nothing: a listener that never replies stands for it.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
		try
		{
			bool timedOut = false;
			WWWHelper.Instance.CreateWWW(ParamDefs.ConfigUrl, www => timedOut = www == null, 8, true);
			for (int i = 0; i < 10; i++) FrameLoop.RunFrame(1f);

			Assert.Equal("verify|1.0\n######", fileText);
			Assert.True(timedOut);
			Assert.Equal(0, WWWHelper.Instance.transform.childCount);
		}
		finally
		{
			Environment.SetEnvironmentVariable("HTTP_PROXY", proxy);
			silent.Stop();
		}
	}
}
