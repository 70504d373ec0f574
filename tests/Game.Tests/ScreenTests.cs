using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using EnumDefines;
using static TestWorld;
using static MainScene;

// The screens through the game's own classes: Factory_UI opens each from its prefab over the game screen, as the
// game does once "MainScene" is loaded; taps are the OnClick message NGUI sends.
public class ScreenTests : GameTest
{
	/// <summary>
	/// Returns the GameObject rather than the Transform so the result can be passed straight to
	/// Tap.
	/// </summary>
	static GameObject Find(UI_Base ui, string name)
	{
		return TransHelper.FindInChild(ui.transform, name).gameObject;
	}

	/// <summary>
	/// The log holds all console output since the test began, so this covers every earlier step,
	/// not just the last one.
	/// </summary>
	void NoErrorLogged()
	{
		string text = log.ToString();
		Assert.DoesNotContain("Exception: ", text);
		Assert.DoesNotContain("Error: Prefab", text);
	}

	[Theory]
	[InlineData(ENUM_UI.Logo, typeof(UI_logo))]
	[InlineData(ENUM_UI.Main, typeof(UI_Main))]
	[InlineData(ENUM_UI.TongGuanReward, typeof(UI_Tongguan))]
	[InlineData(ENUM_UI.LevelUpReward, typeof(UI_LevelUp))]
	[InlineData(ENUM_UI.SystemSet, typeof(UI_System))]
	[InlineData(ENUM_UI.Gonggao, typeof(UI_Gonggao))]
	[InlineData(ENUM_UI.Shop, typeof(UI_Shop))]
	[InlineData(ENUM_UI.Qiantian, typeof(UI_Qitian))]
	[InlineData(ENUM_UI.Tishi, typeof(UI_Tishi))]
	[InlineData(ENUM_UI.DEBUG, typeof(UI_Debug))]
	[InlineData(ENUM_UI.Cover, typeof(UI_Cover))]
	[InlineData(ENUM_UI.Rank, typeof(UI_Rank))]
	[InlineData(ENUM_UI.SelectRank, typeof(UI_SelectRank))]
	[InlineData(ENUM_UI.Libao, typeof(UI_liBao))]
	[InlineData(ENUM_UI.HeroSelect, typeof(UI_HeroSelect))]
	[InlineData(ENUM_UI.Task, typeof(UI_Task))]
	[InlineData(ENUM_UI.Fail, typeof(UI_Fail))]
	[InlineData(ENUM_UI.ResetGame, typeof(UI_OldTips))]
	[InlineData(ENUM_UI.BossShow, typeof(UI_BossShow))]
	[InlineData(ENUM_UI.YaoJiang, typeof(UI_YJ))]
	[InlineData(ENUM_UI.VIP, typeof(UI_VIP))]
	public void EachScreenOpensOverTheGameScreenAndClosesAgain(ENUM_UI tag, Type component)
	{
		Enter();
		Frames(0.5f);
		Assert.NotNull(UI_Gold.Instance);
		// Closes a copy the game screen may have opened already, so the Same and Null checks below
		// are about the screen created here.
		UI_ParentObj.Instance.GetUIByTag(tag)?.OnCloseUI();
		// Without an active task the task list closes itself, and the checks on it would fail.
		UI_Gold.Instance.vedioTip.SetActive(true); // the task list stays open only while a task is there
		FrameLoop.RunFrame(0.05f);

		UI_Base ui = Factory_UI.CreateUI(tag);
		Frames(1f);

		Assert.IsType(component, ui);
		Assert.Same(ui, UI_ParentObj.Instance.GetUIByTag(tag));
		if (ui is UI_Task) Assert.Same(ui, UI_Task.Instance);
		NoErrorLogged();
		ui.OnCloseUI();
		FrameLoop.RunFrame(0.05f);
		Assert.Null(UI_ParentObj.Instance.GetUIByTag(tag));
		// Unity's == reports a destroyed object as null, while Assert.Null tests the C# reference,
		// which stays set.
		Assert.True(ui == null);
	}

	[Fact]
	public void TapsOnRegisteredButtonsRunTheScreensMethods()
	{
		Enter();
		Frames(0.5f);
		Assert.True(UILoading.Instance == null); // the loading screen closed once the game screen opened
		UI_Gold gold = UI_Gold.Instance;

		Tap(gold.btnSystem); // UI_Event.Reg_Btn(btnSystem, this, "ClickBtnSystem")
		UI_System set = (UI_System)UI_ParentObj.Instance.GetUIByTag(ENUM_UI.SystemSet);
		Tap(set.btnClose);
		Assert.Null(UI_ParentObj.Instance.GetUIByTag(ENUM_UI.SystemSet));

		// the debug button, wired in the inspector to UI_Gold.ClickBtnAddCoin100, opens the debug panel
		Tap(Find(gold, "btnDebug"));
		UI_Debug debug = (UI_Debug)UI_ParentObj.Instance.GetUIByTag(ENUM_UI.DEBUG);
		int before = AGameClient.Instance.myAvatar.Gold;
		Tap(debug.btnAdd);
		// The debug add button adds 50, and the gold label must show the same sum as the avatar.
		Assert.Equal(before + 50, AGameClient.Instance.myAvatar.Gold);
		Assert.Equal((before + 50).ToString(), gold.lBGold.text);

		// the sign-in's close button, wired in the inspector to ClickCloseBtn
		Factory_UI.CreateUI(ENUM_UI.Qiantian);
		FrameLoop.RunFrame(0.05f);
		Tap(Find(UI_ParentObj.Instance.GetUIByTag(ENUM_UI.Qiantian), "closeBtn"));
		Assert.Null(UI_ParentObj.Instance.GetUIByTag(ENUM_UI.Qiantian));

		// the VIP button: its texts come from Localization, formatted by the screen, in the language set
		Assert.Equal("转盘次数：0", gold.lbRewardZhuanpan.text);
		// Set before the tap, since the VIP screen formats its texts when it opens.
		Localization.language = "English";
		Tap(gold.spVip.gameObject);
		UI_VIP vip = (UI_VIP)UI_ParentObj.Instance.GetUIByTag(ENUM_UI.VIP);
		Assert.Equal("Now VIP 0, paid 0 in total", vip.lbCurVIp.text);
		Assert.Equal("Pay 12 more to level up", Find(vip, "12").GetComponent<VipItem>().lbshouldPay.text);
		NoErrorLogged();
	}

	[Fact]
	public void TheVibrateItemShakesTheBridgeBackToRestAndCountsTheShakeDone()
	{
		Enter();
		Frames(0.5f);

		// the bridge shakes (two yoyo loops back to where it was) and the shake's OnComplete counts it done
		GameObject bridge = GameObject.FindGameObjectWithTag("Bridge");
		Vector3 rest = bridge.transform.position;
		AClientApis.AddItem((int)ENUM_Item.Vibration, 1);
		Tap(UI_Gold.Instance.btnZhendong);
		Frames(0.2f);
		Assert.True(bridge.transform.position.y > rest.y);
		Frames(1f);
		Assert.Equal(rest, bridge.transform.position);
		// VibNum is private, so it is read by reflection; renaming the field breaks only this
		// line.
		Assert.Equal(0, (int)typeof(BottomColliderLogic).GetField("VibNum", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bridge.GetComponent<BottomColliderLogic>()));
		NoErrorLogged();
	}
}
