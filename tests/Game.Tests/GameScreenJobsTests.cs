using System;
using System.IO;
using UnityEngine;
using Xunit;
using EnumDefines;
using static MainScene;
using static TestWorld;

// Issue 8's jobs on the game screen: its buttons, the sign-in, the offline coins, the slot machine, the rank, the
// settings, the fail screen, the tutorials and the back key, each reached by taps on the "MainScene" scene as
// LevelMgr loads it. What ScreenTests and SdkTests show is not repeated.
public class GameScreenJobsTests : GameTest
{
	// A morning (no noon chest, no evening event), as the network time NetWarkTimeMrg keeps from the time page:
	// seconds since 1970 that read, 8 hours on, as this time.
	static readonly DateTime Morning = new DateTime(2024, 3, 4, 10, 0, 0);

	/// <summary>
	/// The stamp is taken 8 hours back, so that read 8 hours on it gives the time asked. Morning's
	/// 10:00 becomes a stamp for 02:00 that day.
	/// </summary>
	static void NetworkTimeIs(DateTime time)
	{
		Player.TimeStamp = ApiDateTime.SecondsFromBegin(time.AddHours(-8));
	}

	/// <summary>
	/// Casting null gives null, so a screen that is not open comes back as null, and some tests
	/// assert that.
	/// </summary>
	static T Screen<T>(ENUM_UI tag) where T : UI_Base
	{
		return (T)UI_ParentObj.Instance.GetUIByTag(tag);
	}

	// The morning's network time, signed in already today: no screen or tip opens by itself.
	static void Online()
	{
		NetworkTimeIs(Morning);
		Player.LastGetSevenDayReward = Player.TimeStamp;
	}

	// Taps each button: the screen given opens; then it is closed.
	static void EachOpens(params (string button, ENUM_UI screen)[] buttons)
	{
		foreach (var (button, screen) in buttons)
		{
			Tap(button);
			UI_Base ui = UI_ParentObj.Instance.GetUIByTag(screen);
			Assert.True(ui != null, button);
			// A frame runs after each close so the closed screen is gone before the next button is
			// tapped.
			ui.OnCloseUI();
			FrameLoop.RunFrame(0.05f);
		}
	}

	// ---- Game screen buttons (UI_Gold) ----

	[Fact]
	public void GameScreenButtonsOpenTheirScreens_CommunityShowsKTPlay_VideoPlays()
	{
		// from the main screen (the ads join there): chapter 4, its bar full
		StartToGameScreen(() => { AClientApis.GotoMap(7, true); Map.Percentage = 1; Online(); });

		EachOpens(("btnShop", ENUM_UI.Shop), ("btnAddGold", ENUM_UI.Shop), ("btnAddDiamond", ENUM_UI.Shop),
			("btnOpenItems", ENUM_UI.Shop), ("btnQR", ENUM_UI.Qiantian), ("btnLevelUp", ENUM_UI.TongGuanReward),
			("btnTongguan", ENUM_UI.Libao), ("btnRechallage", ENUM_UI.BossShow), ("btnHeroSelect", ENUM_UI.HeroSelect),
			("btnRank", ENUM_UI.SelectRank));
		Assert.True(UI_Gold.Instance.btnHeroSelect.GetComponent<BoxCollider>().enabled); // from level 6

		Tap("btnShequ");
		Assert.Contains("KTPlay: show community", log.ToString());
		Tap("btnVedio");
		Frames(0.5f);
		Assert.Equal(1, Player.curGotoVedioCount);
		Assert.Equal(string.Format(Localization.Get("GetFreeGold"), 10), UI_Tishi.Instance.lbContent.text);
	}

	[Fact]
	public void SkippingTheBossGivesItUp_ResetStartsOverFromTheFirstLevel()
	{
		Enter(() => { AClientApis.GotoMap(6, true); Online(); }); // chapter 3's boss
		Frames(1f);

		Tap("btnSkip");
		Assert.Equal(Localization.Get("escape"), UI_Tishi.Instance.lbContent.text);
		Assert.True(StaticFuns.isPause);
		Tap("UI_Tishi/btnRight"); // stay
		Frames(1f);
		Assert.False(StaticFuns.isPause);
		Assert.Equal(6, Map.Level);
		Tap("btnSkip");
		Tap("UI_Tishi/btnLeft"); // escape: the boss's time is up
		Frames(1.5f);
		// Giving the boss up drops back one level, from 6 to 5.
		Assert.Equal(5, Map.Level);
		Assert.NotNull(UI_Fail.Instance);
		Assert.False(UI_Gold.Instance.btnSkip.activeSelf);
		Tap("retryBtn");

		// This is a gold count unlike the starting one, so the 100 after the reset shows gold was
		// set anew rather than kept.
		Player.Gold = 999;
		Tap("btnReset"); // wired in the inspector to ClickBtnReset
		Assert.Equal(1, Map.Level);
		Assert.Equal(100, Player.Gold);
	}

	// ---- Seven-day sign-in (UI_Qitian) ----

	[Fact]
	public void SignInPaysTodaysRowOnceADayWithTheVipExtra_TheNextDayMovesOn()
	{
		Enter(() => { NetworkTimeIs(Morning); Player.PayedMoney = 12; }); // VIP 2
		Frames(1f);

		// today's reward waits: the game screen opens the sign-in by itself, day 1 lit
		UI_Qitian qitian = Screen<UI_Qitian>(ENUM_UI.Qiantian);
		Assert.Equal(Localization.Get("RewardReceive"), qitian.btnLingqu.GetComponentInChildren<UILabel>().text);
		Assert.Equal(Color.white, qitian.RewardList[0].GetComponent<UISprite>().color);
		int gold = Player.Gold;
		Tap("UI_Qitian/btnLingqu");
		Frames(4f); // the row's 100 gold, then the VIP's 150, fly in
		Assert.Equal(gold + 100 + 150, Player.Gold);
		Assert.Equal(5 + 1, Player.Yaojiangnum); // five free spins, one more for VIP 2

		// the same day: taken, the button only closes
		Tap("btnQR");
		Assert.Equal(Localization.Get("Colse"), Screen<UI_Qitian>(ENUM_UI.Qiantian).btnLingqu.GetComponentInChildren<UILabel>().text);
		Tap("UI_Qitian/btnLingqu");
		Frames(4f);
		// Still the first claim's 100 + 150, because the second tap paid nothing.
		Assert.Equal(gold + 250, Player.Gold);

		// the next day: day 2's 150 gold, the first week's 100 more, and the VIP's 150
		NetworkTimeIs(Morning.AddDays(1));
		Tap("btnQR");
		qitian = Screen<UI_Qitian>(ENUM_UI.Qiantian);
		// Yesterday's row is grayed and today's is lit; the stub's Color equality is exact.
		Assert.Equal(Color.gray, qitian.RewardList[0].GetComponent<UISprite>().color);
		Assert.Equal(Color.white, qitian.RewardList[1].GetComponent<UISprite>().color);
		Tap("UI_Qitian/btnLingqu");
		Frames(4f);
		// Gold is up 650 in all: 250 on day 1, then 150 + 100 + 150 on day 2.
		Assert.Equal(gold + 250 + 150 + 100 + 150, Player.Gold);
		// After two days taken, the day counter stands one past them.
		Assert.Equal(3, Player.SevenRewardDay);
	}

	// ---- Offline coins (UI_Gonggao) ----

	[Fact]
	public void OfflineCoinsPayTheTimeAwayAtTheRateUpToTheCap()
	{
		Enter(() => { Online(); Player.LastTimeStamp = Player.TimeStamp - 72 * 60; }); // away 72 minutes
		Frames(1f);
		int gold = Player.Gold;

		// the sign-in's button leads on to the offline coins: 72 minutes at one coin in 6, the cap 20 in chapter 1
		Tap("btnQR");
		Tap("UI_Qitian/btnLingqu");
		UI_Gonggao gonggao = Screen<UI_Gonggao>(ENUM_UI.Gonggao);
		Assert.Equal("12", gonggao.lblx.text);
		Assert.Equal("20", gonggao.lbmax.text);
		Tap("UI_Gonggao/btnClose");
		Frames(2f);
		Assert.Equal(gold + 12, Player.Gold);
		// The coins held count against the cap on the next payout.
		Assert.Equal(12, Player.CurOffLineCoin);

		// paid once: no time away is left
		Tap("btnQR");
		Tap("UI_Qitian/btnLingqu");
		Assert.Null(Screen<UI_Gonggao>(ENUM_UI.Gonggao));

		// three days away: only what the cap leaves of the coins held
		Player.LastTimeStamp = Player.TimeStamp - 3 * 24 * 3600;
		Tap("btnQR");
		Tap("UI_Qitian/btnLingqu");
		gonggao = Screen<UI_Gonggao>(ENUM_UI.Gonggao);
		// The cap of 20 less the 12 already held gives 8, though three days away would earn far
		// more.
		Assert.Equal("8", gonggao.lblx.text);
		Assert.Equal(Localization.Get("offCoinTishi1"), gonggao.lbTishi.text);
		Tap("UI_Gonggao/btnClose");
		Frames(2f);
		// 12 + 8 in all, which is the cap.
		Assert.Equal(gold + 20, Player.Gold);
	}

	// ---- Slot machine (UI_YJ) ----

	[Fact]
	public void SlotMachineSpinsFreeOnItsCooldownElseForADiamond_EachPrizePaysWhatItsCodeSays()
	{
		// chapter 5 (the slot machine's button shows), the sign-in's five free spins, free from now, no diamonds
		Enter(() => { AClientApis.GotoMap(9, true); Online(); Player.Yaojiangnum = 5; Player.Diamond = 0;
			Player.YjLastTime = ApiDateTime.SecondsFromBegin(StaticFuns.GetNetWorkTime()); });
		Frames(1f);
		Tap("YJBtn");
		UI_YJ yj = Screen<UI_YJ>(ENUM_UI.YaoJiang);
		Assert.Equal(Localization.Get("mianfei"), yj.lbBtnQidong.text);

		// a free spin, then the next free one in 5 minutes; meanwhile a spin costs a diamond, and he has none
		int gold = Player.Gold;
		// Seed 2 lands on the 60-gold prize, the same seed the table below uses for it.
		Spin(yj, 2);
		// The free spin uses one of the five.
		Assert.Equal(4, Player.Yaojiangnum);
		Assert.Equal(gold + 60, Player.Gold);
		Tap("UI_YJ/btnGO");
		Assert.Equal(Localization.Get("NoEnounghDiamond"), UI_Tishi.Instance.lbContent.text);
		Tap("UI_Tishi/btnOk");
		Screen<UI_Shop>(ENUM_UI.Shop).OnCloseUI();

		// each prize (0..9) as the code pays it: item id (1 gold, 8 diamonds, 2..5 items) and count; the seeds
		// make the stand-in's Random land on each in turn
		AClientApis.AddDiamond(10);
		int[,] prizes = { { 5, 2 }, { 1, 15 }, { 8, 5 }, { 1, 10 }, { 4, 2 }, { 3, 2 }, { 8, 1 }, { 1, 60 }, { 1, 10 }, { 2, 2 } };
		int[] seeds = { 65, 1, 4, 5, 31, 17, 74, 2, 7, 0 };
		for (int i = 0; i < 10; i++)
		{
			int id = prizes[i, 0], diamonds = Player.Diamond, held = Held(id), countdown = MinuteCountdown();
			Spin(yj, seeds[i]);
			Assert.True(yj.tss[i].enabled);
			// A countdown that is higher after the spin than before ran out and restarted, and
			// that adds one more gold.
			int minuteCoin = id == 1 && MinuteCountdown() > countdown ? 1 : 0; // the game screen's gold a minute
			// A diamond prize is counted net of the diamond the spin cost.
			Assert.Equal(held + prizes[i, 1] - (id == 8 ? 1 : 0) + minuteCoin, Held(id));
			if (id != 8) Assert.Equal(diamonds - 1, Player.Diamond);
		}

		// five minutes on, the next spin is free again
		Tap("UI_YJ/btnClose");
		NetworkTimeIs(Morning.AddMinutes(5));
		Tap("YJBtn");
		Assert.Equal(Localization.Get("mianfei"), Screen<UI_YJ>(ENUM_UI.YaoJiang).lbBtnQidong.text);

		// offline (the time page went unanswered), the countdown runs out but the spin stays paid
		Tap("UI_YJ/btnClose");
		StaticFuns.isNetLine = false;
		Tap("YJBtn");
		Frames(2f);
		Assert.Equal(Localization.Get("qidong"), Screen<UI_YJ>(ENUM_UI.YaoJiang).lbBtnQidong.text);

		// at the month's end a free spin five minutes on, in the next month, is five minutes away
		NetworkTimeIs(new DateTime(2024, 3, 31, 23, 58, 0));
		Player.YjLastTime = ApiDateTime.SecondsFromBegin(StaticFuns.GetNetWorkTime().AddMinutes(5));
		// 23:58 plus five minutes is 00:03 on 1 April, and the count stays 300 seconds across the
		// month change.
		Assert.Equal(300, StaticFuns.GetRemainFreeYJSecond());
	}

	static int Held(int id)
	{
		return id == 1 ? Player.Gold : id == 8 ? Player.Diamond : AClientApis.GetItem(id).count;
	}

	static int MinuteCountdown()
	{
		return int.Parse(UI_Gold.Instance.lbAddCoinSecond.text);
	}

	// Spins with the stand-in's Random seeded, until the prize is paid.
	static void Spin(UI_YJ yj, int seed)
	{
		// The seed is set before the tap so every draw the spin makes comes from it.
		UnityEngine.Random.InitState(seed);
		Tap("UI_YJ/btnGO");
		// The prize label fills only once the prize is paid; a spin that never pays within 20 s
		// fails here.
		Assert.True(RunUntil(() => yj.RewardLb.text != string.Empty, 20f));
	}

	// ---- Rank (UI_SelectRank, UI_Rank) ----

	[Fact]
	public void RankButtonFromChapterThree_TheLoginAnswersNotLoggedIn()
	{
		Enter(Online);
		Frames(1f);
		Assert.False(UI_Gold.Instance.btnRank.activeSelf);
		AClientApis.GotoMap(5); // chapter 3
		Assert.True(UI_Gold.Instance.btnRank.activeSelf);

		Tap("btnRank");
		Frames(0.5f); // it reports the player's scores
		Tap("levelBtn");
		Frames(0.5f);
		UI_Rank rank = UI_Rank.Instance;
		Assert.True(rank.LoginBtn.activeSelf);
		Assert.False(rank.MySelfPanel.activeSelf);

		// nobody logs in here: the login view answers an error
		Tap("UI_Rank/LoginBtn");
		Frames(0.5f);
		Assert.Contains("not logged in", log.ToString());
		Assert.True(rank.LoginBtn.activeSelf);
	}

	// ---- Settings (UI_Set: UI_System) ----

	[Fact]
	public void SoundAndMusicStayMutedInTheNextRun_ResetWipesTheSaveAndQuits()
	{
		// past the first level, whose start replays the tutorials (GuideMgr wipes PlayerPrefs)
		Enter(() => Player.Level = 2);
		Frames(1f);
		Tap("btnSystem");
		Tap("UI_Set/soundToggle");
		Tap("UI_Set/musicToggle");
		// The game quits, then a fresh process starts on the same data path, so the toggles can
		// only come back from what was saved.
		Application.Quit();

		FreshProcess(dataPath);
		Enter();
		Frames(1f);
		Tap("btnSystem");
		UI_System set = Screen<UI_System>(ENUM_UI.SystemSet);
		Assert.False(set.soundToggle.value);
		Assert.False(set.musicToggle.value);
		Assert.True(AudioManager.isMuteMusic);

		Tap("UI_Set/resetBtn");
		Assert.Equal(Localization.Get("SureReset"), UI_Tishi.Instance.lbContent.text);
		Tap("UI_Tishi/btnRight");
		// Confirming the reset quits the game.
		Assert.True(FrameLoop.QuitRequested);

		FreshProcess(dataPath);
		Enter();
		// The save was wiped: back to level 1, with sound and music on.
		Assert.Equal(1, Player.Level);
		Assert.False(AudioManager.isMuteMusic);
		Assert.False(AudioManager.isMuteSound);
	}

	// ---- Fail screen (UI_Fail) ----

	[Fact]
	public void FailScreenAfterTheBossTimesOut_EachButtonLeadsOn_TheVideoPays_RetryGoesBack()
	{
		// from the main screen (the ads join there): chapter 5's boss, 2 s left
		StartToGameScreen(() => { AClientApis.GotoMap(10, true); Map.lastTime = 2; Online(); });
		Frames(2f);
		UI_Fail fail = UI_Fail.Instance;
		Assert.False(UI_Gold.Instance.leftPanel.activeSelf);
		Assert.True(fail.heroPanel.activeSelf); // one hero, past chapter 3
		Assert.Equal(Localization.Get("FailHadGold"), fail.failTipLb.text);

		EachOpens(("btnVIP", ENUM_UI.VIP), ("rankBtn", ENUM_UI.SelectRank), ("goToGiftBtn", ENUM_UI.Libao),
			("goToHeroBtn", ENUM_UI.HeroSelect), ("goToShopBtn", ENUM_UI.Shop));

		int gold = Player.Gold;
		Assert.Equal("x20", fail.shareTipLb.text);
		NetworkTimeIsNow(); // the game stamps a video with the device's clock and compares it with the network time
		Tap("gotToVedioBtn");
		Frames(0.5f);
		Assert.True(fail.getRevardTipLb.gameObject.activeSelf);
		Tap("UI_Tishi/btnOk");
		Frames(2f);
		Assert.Equal(gold + 10, Player.Gold);

		Tap("retryBtn");
		Assert.Null(UI_Fail.Instance);
		Assert.True(UI_Gold.Instance.leftPanel.activeSelf);
	}

	// ---- Tutorials (GuideMgr) ----

	[Fact]
	public void TheFirstTutorialShowsOnce_ItsFlagKeptInPlayerPrefs()
	{
		Enter(Online);
		Frames(2.5f);
		GameObject text = Find("Guide/lb_txt");
		Assert.Equal(Localization.Get("GuideFistTap"), text.GetComponent<UILabel>().text);
		Frames(2f); // the tap to go on comes after 2 s
		Tap("Guide/Bg_Click");
		Assert.False(text.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Guide_FistTap", 0));

		// the next run, past the first level (which replays them): not again
		FreshProcess(dataPath);
		Enter(() => { Player.Level = 2; Online(); });
		// 4.5 s covers the 2.5 s before the tutorial showed in the first run, plus its 2 s after.
		Frames(4.5f);
		Assert.Null(Find("Guide/lb_txt"));
		Assert.Equal(1, PlayerPrefs.GetInt("Guide_FistTap", 0));
	}

	// ---- Back key (Util_AndroidSDK) ----

	[Fact]
	public void BackKeyOnAndroidAsksBeforeQuitting()
	{
		StartToGameScreen(Online);

		PressBack(); // on the desktop: nothing
		Assert.Null(UI_Tishi.Instance);

		Application.platform = RuntimePlatform.Android;
		PressBack();
		// Only one exit tip opens.
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(UI_Tishi))); // one exit tip
		Assert.Equal(Localization.Get("ExitTipTxt"), UI_Tishi.Instance.lbContent.text);
		Tap("UI_Tishi/btnLeft"); // cancel
		Assert.False(FrameLoop.QuitRequested);

		PressBack();
		Tap("UI_Tishi/btnRight");
		Assert.True(FrameLoop.QuitRequested);
	}

	static void PressBack()
	{
		Input.SetKey(KeyCode.Escape, true);
		FrameLoop.RunFrame(0.05f);
		// The key is released and a frame runs, so the next PressBack reads as a new press.
		Input.SetKey(KeyCode.Escape, false);
		FrameLoop.RunFrame(0.05f);
	}
}
