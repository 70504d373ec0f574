using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using EnumDefines;
using static TestWorld;
using static MainScene;

// Pay, ads, share and the leaderboard through the game's own classes (Util_SDK, Util_AndroidSDK, ADMgr, Admob,
// MyUnityAds, GDT, UI_Rank), with the SDK stand-ins answering as their services would. Offline: the network time,
// which the rewards need, is set as NetWarkTimeMrg sets it from the time page.
public class SdkTests : GameTest
{
	[Fact]
	public void ShopPurchaseStaysUnpaidUntilTheBillingServicePays()
	{
		TestWorld.StartToMainScreen();
		ShopData pack = Excel_Shop.Instance.GetShopListByType(ShopType.Diamond)[0];
		int diamonds = Player.Diamond;

		Util_SDK.SDKBuy(pack.price, pack.description, pack.id.ToString());
		TestWorld.Frames(0.5f);

		// With no paid answer set up, the purchase is answered as failed and nothing is credited.
		Assert.Contains("Unity收到支付失败", log.ToString());
		Assert.Equal(0f, Player.PayedMoney);
		Assert.Equal(diamonds, Player.Diamond);
		Assert.Equal(0, StaticFuns.CurVIPLv);

		UnityEngine.AndroidJavaObject.PayNextSuccessfully();
		Util_SDK.SDKBuy(pack.price, pack.description, pack.id.ToString());
		TestWorld.Frames(0.5f);

		// PayedMoney is one price, not two, so the failed purchase left nothing to be credited
		// later.
		Assert.Equal(pack.price, Player.PayedMoney);
		Assert.Equal(diamonds + pack.count + pack.donateCount, Player.Diamond);
		// One purchase of the first diamond pack is enough for VIP level 1.
		Assert.Equal(1, StaticFuns.CurVIPLv);

		// the next run loads the save
		TestWorld.NextRunLoadsTheSave(dataPath);
		Assert.Equal(pack.price, Player.PayedMoney);
		Assert.Equal(diamonds + pack.count + pack.donateCount, Player.Diamond);
		Assert.Contains(pack.id, Player.hadPayedPdList);
	}

	[Theory]
	[InlineData(AdType.Admob, 10)]
	[InlineData(AdType.UnityAds, 10)]
	[InlineData(AdType.GDT, 0)]
	[InlineData(AdType.FwAds, 0)]
	public void RewardedVideoPaysItsGoldAtMostAsOftenAsTheCodeAllowsADay(AdType vedioType, int gold)
	{
		// Set before the start so the start keeps this ad type.
		ADMgr.VedioType = vedioType; // the config's "vedio", which Launcher keeps offline
		StartToGameScreen();
		NetworkTimeIsNow();

		List<int> paid = new List<int>();
		for (int i = 0; i < 6; i++)
		{
			if (i == 5) NetworkTimeIsNow(1); // the next day
			else if (i > 1) Player.lastGotoVedio -= TimeSpan.FromMinutes(5).Ticks; // the last video 5 minutes ago
			int before = Player.Gold;
			ADMgr.ShowVedioInterstitialAd();
			TestWorld.Frames(0.5f);
			// Gold is paid only after the tip's OK and the reward's flight.
			if (TapTipOk()) TestWorld.Frames(2f); // the reward flies in, then pays
			paid.Add(Player.Gold - before);
		}

		// four videos a day, four minutes apart: the second one came too soon, the fifth is one too many
		Assert.Equal(new List<int> { gold, 0, gold, gold, 0, gold }, paid);
	}

	[Fact]
	public void ShareFromTheMainScreenPaysOnceADay()
	{
		TestWorld.StartToMainScreen();
		int gold = Player.Gold;

		// offline there is no network time, and no reward
		TestWorld.Tap("shareBtn");
		Assert.False(TapTipOk());
		Assert.Equal(gold, Player.Gold);

		NetworkTimeIsNow();
		TestWorld.Tap("shareBtn");
		Assert.True(TapTipOk());
		Assert.Equal(gold + 20, Player.Gold);

		TestWorld.Tap("shareBtn");
		// A second share on the same day shows no tip and leaves gold at +20.
		Assert.False(TapTipOk());
		Assert.Equal(gold + 20, Player.Gold);
	}

	[Fact]
	public void WorldRankScreenShowsTheReportedScores()
	{
		StartToGameScreen();
		Player.HadGotoMaxLevel = 6;
		Player.Level = 9;
		Player.KilledMonsterCount = 42;
		Factory_UI.CreateUI(ENUM_UI.SelectRank); // UI_Gold's rank button, shown from chapter 3
		TestWorld.Frames(0.5f); // it reports the player's scores

		string[] buttons = { "chapterBtn", "levelBtn", "goldBtn" };
		// HadGotoMaxLevel 6 shows on the chapter board as "3"; the gold board shows the killed
		// count.
		string[] scores = { "3", "9", Localization.Get("Killed") + "42" };
		string[] titles = { "章节排行榜", "等级排行榜", "金币排行榜" };
		for (int i = 0; i < buttons.Length; i++)
		{
			TestWorld.Tap(buttons[i]);
			TestWorld.Frames(0.5f);
			Assert.Equal(titles[i], UI_Rank.Instance.titleLb.text);

			UI_Item row = UI_Rank.Instance.m_worldScrollView.GetItemList()[0].GetComponent<UI_Item>();
			Assert.Single(UI_Rank.Instance.WorldContentList);
			Assert.Equal(scores[i], row.scroreLb.text);
			Assert.Equal("No1", row.num.spriteName);

			// nobody is logged in: his own ranking asks for a login and gets nothing
			TestWorld.Tap("UI_Rank/myRank");
			TestWorld.Frames(0.5f);
			Assert.Null(UI_Rank.Instance.MyselfContentList);
			TestWorld.Tap("UI_Rank/closeBtn");
		}
	}
}
