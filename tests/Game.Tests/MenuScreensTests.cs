using System;
using System.IO;
using UnityEngine;
using Xunit;
using EnumDefines;
using static TestWorld;
using static MainScene;

// The main menu, the shop, the gift packs, VIP, the heroes and the small screens (issue 8), each reached
// as the player reaches it: the main menu from the start, the others from the game screen's buttons; taps are the
// OnClick message NGUI sends, results read from Avatar, the save and the labels.
public class MenuScreensTests : GameTest
{
	// The game screen, with the save an earlier run left.
	static UI_Gold GameScreen(Action save = null)
	{
		Enter(save);
		// Half a second lets the game screen open.
		Frames(0.5f);
		return UI_Gold.Instance;
	}

	// ---- Main menu (UI_Main) ----

	[Fact]
	public void MainMenu_VersionShareTipRemoveAdsAppWallAndLogin()
	{
		UI_Main main = StartToMainScreen();
		Assert.Equal("V1.0", main.versionLb.text);

		// offline there is no network time, so no share reward to show; once the time page answers, there is
		Assert.False(main.shareTipLb.gameObject.activeSelf);
		NetworkTimeIsNow();
		// The share reward only shows once the network time is known.
		NetWarkTimeMrg.JudgeIsOpenActivety(StaticFuns.GetNetWorkTime());
		Assert.True(main.shareTipLb.gameObject.activeSelf);
		Assert.Equal("x20", main.shareTipLb.text);

		// remove ads: the tip, then the shop's diamonds
		Tap("rmAdBtn");
		Assert.Equal(Localization.Get("RemoveAD"), UI_Tishi.Instance.lbContent.text);
		// The tip's OK opens the shop; half a second lets it appear.
		TapTipOk();
		Frames(0.5f);
		Assert.True(UI_Shop.Instance.diamondToggle.value);
		Tap("UI_Shop/btnClose");
		Assert.Null(UI_Shop.Instance);
		Assert.DoesNotContain("Exception", log.ToString()); // the sounds played find the UI camera

		Tap("appWallBtn");
		Assert.Contains("GDTApis.GetInstance.ShowWall()", log.ToString());
		Tap("loginAccountBtn");
		Assert.Contains("MySdkApis.GetInstance.GameLogin()", log.ToString());
	}

	[Fact]
	public void MainMenu_ANewerVersionAsksForTheUpdate_ABadMansDeviceMayNotPlay()
	{
		// the config (Launcher.VerifyCallBack) names a newer version that may wait: Cancel plays on
		ParamDefs.highestversion = "1.1";
		ParamDefs.updateUrl = "http://store.example/shootmonster";
		StartToMainScreen();
		Assert.True(UI_Tishi.Instance.btnLeft.activeSelf);
		Tap("UI_Tishi/btnLeft");
		// Cancel closes the tip, and the game goes on.
		Assert.Null(UI_Tishi.Instance);
		Assert.False(FrameLoop.QuitRequested);

		// a must-update: its one button opens the store and quits
		FreshProcess(dataPath);
		ParamDefs.highestversion = "1.1";
		ParamDefs.mustUpdate = true;
		ParamDefs.updateUrl = "http://store.example/shootmonster";
		StartToMainScreen();
		Assert.False(UI_Tishi.Instance.btnLeft.activeSelf);
		TapTipOk();
		Assert.Contains("OpenURL: http://store.example/shootmonster", log.ToString());
		Assert.True(FrameLoop.QuitRequested);

		// the config's bad men: this device is one of them, so the game tells so and quits
		FreshProcess(dataPath);
		StaticFuns.BadManList.Add("device-of-a-bad-man");
		SystemInfo.deviceUniqueIdentifier = "device-of-a-bad-man";
		StartToMainScreen();
		Assert.Equal(Localization.Get("badmantip"), UI_Tishi.Instance.lbContent.text);
		TapTipOk();
		Assert.True(FrameLoop.QuitRequested);

		// 1.0.10 is newer than 1.0.9: the must-update asks
		FreshProcess(dataPath);
		Environment.SetEnvironmentVariable("APP_VERSION_NAME", "1.0.9");
		// Versions compare part by part: 10 > 9, though as text "1.0.10" sorts before "1.0.9".
		ParamDefs.highestversion = "1.0.10";
		ParamDefs.mustUpdate = true;
		StartToMainScreen();
		Assert.NotNull(UI_Tishi.Instance);
		Assert.False(UI_Tishi.Instance.btnLeft.activeSelf);
	}

	[Fact]
	public void OldPlayer_TheResetOfferWipesTheSaveRefundsDiamondsByMoneyPaidAndGives200Gold()
	{
		// a player of the old version: far on, 12 paid, its flag in PlayerPrefs
		StartToMainScreen();
		int newGold = Player.Gold, newDiamond = Player.Diamond;
		Player.PayedMoney = 12;
		Player.Gold = 5000;
		Map.Level = 40;
		LocalDataMgr.SetPlayerPrefsInt("FFFFFFFF", 40);
		// Quitting writes the save for the next process.
		Application.Quit();

		// the new version (1.0.1 on) offers the reset
		FreshProcess(dataPath);
		Environment.SetEnvironmentVariable("APP_VERSION_NAME", "1.0.1");
		StartToMainScreen();
		UI_OldTips tips = (UI_OldTips)UI_ParentObj.Instance.GetUIByTag(ENUM_UI.ResetGame);
		Assert.Equal("200", tips.goldLb.text);
		Assert.Equal("40", tips.diamondLb.text);
		Tap(tips.resetBtn);

		Assert.Null(UI_ParentObj.Instance.GetUIByTag(ENUM_UI.ResetGame));
		Assert.Equal(1, Map.Level);
		Assert.Equal(newGold + 200, Player.Gold);
		Assert.Equal(newDiamond + 40, Player.Diamond);
		// What was paid is kept through the reset.
		Assert.Equal(12f, Player.PayedMoney);

		// it is offered once
		Application.Quit();
		FreshProcess(dataPath);
		Environment.SetEnvironmentVariable("APP_VERSION_NAME", "1.0.1");
		StartToMainScreen();
		Assert.Null(UI_ParentObj.Instance.GetUIByTag(ENUM_UI.ResetGame));
		Assert.Equal(newGold + 200, Player.Gold);
	}

	// ---- Shop (UI_Shop, UI_ShopCell, UI_ChangeCell) ----

	[Fact]
	public void Shop_DiamondsExchangeForGoldAndItemsWhenThereAreEnough()
	{
		Tap(GameScreen().btnShop);
		Frames(0.5f);
		UI_Shop shop = UI_Shop.Instance;
		Assert.True(shop.shopToggle.value); // the exchange tab
		Assert.Equal(Excel_Shop.Instance.GetShopListByType(ShopType.Diamond).Count, shop.m_ShopScrollView.GetItemList().Count);
		int gold = Player.Gold;

		// 18 diamonds for 600 gold: with 10 the shop turns to its diamonds tab
		Tap("UI_Shop/ShopPage/Grid/2/buyBtn");
		Assert.Null(UI_Tishi.Instance);
		Assert.True(shop.diamondToggle.value);
		Player.Diamond = 30;
		Tap("UI_Shop/ShopPage/Grid/2/buyBtn");
		Tap("UI_Tishi/btnRight");
		Assert.Equal(gold + 600, Player.Gold);
		// 30 - 18 = 12.
		Assert.Equal("12", shop.diamondLb.text);
		TapTipOk();

		// 9 diamonds for 8 vibrations
		int vibrations = AClientApis.GetItem((int)ENUM_Item.Vibration).count;
		Tap("UI_Shop/ShopPage/Grid/5/buyBtn");
		Tap("UI_Tishi/btnRight");
		Assert.Equal(vibrations + 8, AClientApis.GetItem((int)ENUM_Item.Vibration).count);
		// 12 - 9 = 3.
		Assert.Equal(3, Player.Diamond);
	}

	// ---- Gift packs (UI_liBao) ----

	[Fact]
	public void GiftPacks_TheDailyPackTakesDiamondsAndRenewsAtMidnight()
	{
		UI_Gold gold = GameScreen();
		Tap(gold.btnTongguan);

		// offline the daily pack can't be had
		Tap("UI_liBao/table/timeLimitRoot/7");
		Assert.Equal(Localization.Get("NetTimeTipTxt"), UI_Tishi.Instance.lbContent.text);
		TapTipOk();
		Tap("UI_liBao/btnClose");

		// the time page answered 23:59:50; pack 2000 (3 vibrations, 3 pushers, 2 walls) costs 20 diamonds
		Player.TimeStamp = ApiDateTime.SecondsFromBegin(new DateTime(2024, 5, 1, 23, 59, 50).AddHours(-8));
		Tap(gold.btnTongguan);
		Tap("UI_liBao/table/timeLimitRoot/7");
		Assert.True(UI_Shop.Instance.diamondToggle.value); // 10 diamonds: to the shop
		Tap("UI_Shop/btnClose");
		Player.Diamond = 25;
		int walls = AClientApis.GetItem((int)ENUM_Item.WallUp).count;
		Tap("UI_liBao/table/timeLimitRoot/7");
		Tap("UI_Tishi/btnRight");
		// 25 - 20 = 5.
		Assert.Equal(5, Player.Diamond);
		Assert.Equal(walls + 2, AClientApis.GetItem((int)ENUM_Item.WallUp).count);
		Assert.Equal(3000, Player.CurTimeLimitId); // the next bigger pack
		TapTipOk();

		// at midnight the day's pack moves on
		Frames(11f);
		Assert.Equal(3001, Player.CurTimeLimitId);
		Assert.Equal("限时大礼包2", UI_liBao.Instance.desLb.text);
	}

	// ---- VIP (UI_VIP, VipItem) ----

	[Fact]
	public void Vip_TheLevelFollowsTheMoneyPaid_PayLeadsToTheShop()
	{
		Tap(GameScreen(() => Player.PayedMoney = 6).spVip.gameObject);
		UI_VIP vip = (UI_VIP)UI_ParentObj.Instance.GetUIByTag(ENUM_UI.VIP);
		Assert.Equal(string.Format(Localization.Get("lbCurVip"), 1, 6), vip.lbCurVIp.text);
		// A level already reached shows no amount still to pay.
		Assert.Null(Find("UI_VIP/scrollView/1/lbshouldPay")); // reached
		Assert.Equal(string.Format(Localization.Get("lbShouldPay"), 6), Find("UI_VIP/scrollView/12/lbshouldPay").GetComponent<UILabel>().text);

		// pay: the shop's diamonds
		Tap("UI_VIP/scrollView/30/btnPay");
		Frames(0.5f);
		Assert.True(UI_Shop.Instance.diamondToggle.value);
	}

	// ---- Heroes (UI_HeroSelect) ----

	[Fact]
	public void Heroes_ABuildWithoutPaySellsTheMageFor80Diamonds()
	{
		Tap(GameScreen(() => Map.Level = 6).btnHeroSelect); // the hero button works from map 6
		UI_HeroSelect heroes = UI_HeroSelect.Instance;

		// a build without in-app pay sells the mage for 80 diamonds
		ParamDefs.CanShowPay = false;
		Tap(heroes.btnHero2Use.gameObject);
		Assert.Equal(Localization.Get("NoEnounghDiamond"), UI_Tishi.Instance.lbContent.text);
		TapTipOk();
		Player.Diamond = 100;
		Tap(heroes.btnHero2Use.gameObject);
		Tap("UI_Tishi/btnRight");
		// 100 - 80 = 20.
		Assert.Equal(20, Player.Diamond);
		Assert.Contains(2, Player.myHeroList);
		Assert.Equal(2, Player.CurHeroId);
		Assert.Equal(Localization.Get("yiqiyong"), heroes.lbHero2Use.text);

		// back to the knight; the mage stays his
		Tap(heroes.btnHero1Use.gameObject);
		Assert.Equal(1, Player.CurHeroId);
		Assert.Equal(Localization.Get("qiyong"), heroes.lbHero2Use.text);
	}

	// ---- Tips and small screens (UI_Tongguan, UI_Cover, SignShowControl, UI_logo) ----

	[Fact]
	public void SmallScreens_RewardsListed_CoverLiftsByItself_ALastingBannerGoesWithItsState_LogoSkipsToTheMenu()
	{
		UI_Gold gold = GameScreen();
		Tap(gold.btnLevelUp); // the chapter-clear and level-up rewards
		UI_Tongguan rewards = (UI_Tongguan)UI_ParentObj.Instance.GetUIByTag(ENUM_UI.TongGuanReward);
		Assert.Contains("离线金币上限 + 2", rewards.lbReward.text);
		Assert.Equal(Localization.Get("VibrateCoin"), rewards.lbLevelReward.text); // level 1's
		Tap(rewards.btnClose);
		Assert.Null(UI_ParentObj.Instance.GetUIByTag(ENUM_UI.TongGuanReward));

		// the cover over a leaderboard request lifts by itself after five seconds
		Factory_UI.CreateUI(ENUM_UI.Cover);
		Frames(4.8f);
		Assert.NotNull(UI_Cover.Instance);
		// 4.8 plus 0.4 passes the five seconds.
		Frames(0.4f);
		Assert.Null(UI_Cover.Instance);

		// a state's banner (coin-small) stays while the state lasts, then slides away
		HeroEntity.Instance.gameObject.AddComponent<CoinSmallLogic>();
		// Coin-small lasts ten seconds: still on at 6, over by 11.
		Frames(6f);
		// The banner added last.
		UILabel banner = gold.signShowControl.GetComponentsInChildren<UILabel>()[^1];
		Assert.Equal(Localization.Get("Skill7"), banner.text);
		Frames(5f);
		// Unity's == holds true for a destroyed object.
		Assert.True(banner == null);

		// the logo's skip button shows after half a second and leads to the main menu
		Factory_UI.CreateUI(ENUM_UI.Logo);
		// Past the half second, so the skip button shows.
		Frames(0.6f);
		Tap("UI_logo/btnSkip");
		Assert.True(RunUntil(() => Live<UI_Main>() != null));
	}
}
