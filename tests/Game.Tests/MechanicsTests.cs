using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;
using static TestWorld;

// The game screen's mechanics (issue 9), each through the game's own classes on the "MainScene" scene, with the
// physics callbacks, presses and swipes the engine and NGUI would send. What GameplayTests shows is not repeated.
public class MechanicsTests : IDisposable
{
	readonly string dataPath = FreshProcess();

	public MechanicsTests()
	{
		Environment.SetEnvironmentVariable("HTTP_PROXY", null);
	}

	public void Dispose()
	{
		FrameLoop.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}

	static GameObject[] Flying() { return GameObject.FindGameObjectsWithTag("ShootGold"); }

	static void Swipe(GameObject button, Vector2 delta)
	{
		button.SendMessage("OnPress", true);
		button.SendMessage("OnDrag", delta);
		button.SendMessage("OnPress", false);
	}

	[Fact]
	public void HoldingShootFiresWhileGoldLastsThenTheTipLeadsToTheShop_ShrunkCoinsWhileCoinSmall()
	{
		Enter(() => Player.Gold = 4);
		Frames(6f);
		GameObject shoot = UI_Gold.Instance.btnShoot;

		// the coin-small bullet reached the hero: its shots are half size, for ten seconds
		HeroEntity.Instance.gameObject.AddComponent<CoinSmallLogic>();
		Frames(0.1f);
		Swipe(shoot, Vector2.zero);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), Flying().Single().transform.localScale);
		Frames(10f);
		Assert.Equal(ENUM_HeroState.Normal, HeroEntity.Instance.mHeroState);

		shoot.SendMessage("OnPress", true);
		Frames(1f);
		shoot.SendMessage("OnPress", false);
		Assert.Equal(0, Player.Gold);
		Assert.Equal(3, Flying().Count(c => c.transform.localScale == StaticFuns.CoinScole));

		Frames(0.5f);
		Swipe(shoot, Vector2.zero);
		Assert.True(StaticFuns.isPause);
		Assert.Equal(Localization.Get("NotEnoughGold"), UI_Tishi.Instance.lbContent.text);
		Tap("btnRight");
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<UI_Shop>());
	}

	[Fact]
	public void LevelUpFiresItsEffectAndFreeSkill_ExperienceStopsAtTheCap()
	{
		Enter(() => { Player.Level = 2; Player.Exp = Player.MaxExp - 1; });
		Frames(6f);
		PushingBenchLogic push = GameObject.FindGameObjectWithTag("PushBox").GetComponent<PushingBenchLogic>();
		int longer = push.longNum;

		Trigger("ExpBox", Factory_Objs.CreateThingGold());

		Assert.Equal(3, Player.Level);
		Assert.Contains(FrameLoop.LiveObjects(), g => g.name.StartsWith("FireworksEffect") && g.activeInHierarchy);
		Assert.Equal(longer + 1, push.longNum);

		// from level 30 a chapter's monsters no longer give experience once the hero is four times their blood
		Player.Level = 30;
		int exp = Player.Exp, gold = Player.Gold;
		Trigger("ExpBox", Factory_Objs.CreateThingGold());
		Assert.Equal(gold + 1, Player.Gold);
		Assert.Equal(exp, Player.Exp);
	}

	[Fact]
	public void MonstersRefillAtTheBackAndAKillDropsWhatItsKindAndTheGameWeightSay()
	{
		// chapter 8, where the game weight counts; the save has an elite at point 3
		Enter(() => { AClientApis.GotoMap(15, true); Map.monsterList[3].Id = 115; });
		Frames(6f);
		AClientApis.AddGold(200);   // a rich player: the weight falls to its floor
		int boxes = Data_SceneObjs.Instance.GiftTransform.childCount;

		foreach (int point in new[] { 3, 4 })
		{
			MonsterEntity me = StaticFuns.MonsterPoints[point].GetComponentInChildren<MonsterEntity>();
			me.curHP = Player.RealATK;
			Collide(me, Factory_Objs.CreateShootGold().gameObject);
		}

		Assert.Equal(5, LiveMonsters().Count);
		Assert.Equal(boxes + 1, Data_SceneObjs.Instance.GiftTransform.childCount);   // the elite's one coin box
		Frames(6f);
		Assert.Equal(7, LiveMonsters().Count);
	}

	[Fact]
	public void AnItemButtonAtZeroLeadsToTheShop()
	{
		Enter(() => Player.itemList.ForEach(i => i.count = 0));
		Frames(6f);
		UI_Gold ui = UI_Gold.Instance;

		foreach (GameObject button in new[] { ui.btnZhendong, ui.btnPushLong, ui.btnRoseWall, ui.btnPickUpMonster })
		{
			button.SendMessage("OnClick");
			FrameLoop.RunFrame(0.05f);
			UI_Shop shop = UnityEngine.Object.FindObjectOfType<UI_Shop>();
			Assert.NotNull(shop);
			shop.OnCloseUI();
			FrameLoop.RunFrame(0.05f);
		}
		Assert.Null(PickUpMonster.Instance);
		Assert.All(Player.itemList, i => Assert.Equal(0, i.count));
	}
}
