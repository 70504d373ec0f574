using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;
using static TestWorld;

// The game screen through the game's own classes: Level_Normal started for "MainScene" as LevelMgr starts it,
// with the tagged objects the scene holds and the physics callbacks the engine would send.
public class GameplayTests : GameTest
{
	[Fact]
	public void EnteringMainSceneBuildsTheGameScreenAndTheMonstersComeOnTheTurntable()
	{
		Enter();

		Assert.NotNull(Level_Normal.Instance);
		Assert.NotNull(UI_Gold.Instance);
		Assert.True(StaticFuns.ZhuanTai.isSpeedUp);
		Assert.Empty(LiveMonsters());

		// Six seconds take the turntable through its speed-up, after which the monsters stand on
		// it.
		Frames(6f);

		Assert.False(StaticFuns.ZhuanTai.isSpeedUp);
		Assert.NotEmpty(LiveMonsters());
		foreach (MonsterEntity me in LiveMonsters())
			Assert.Equal(StaticFuns.MonsterPoints[me.monsterInfo.posIndex].transform, me.transform.parent);
	}

	[Fact]
	public void AShotCostsOneGoldAndMakesACoin()
	{
		Enter();
		Frames(6f);
		int gold = Player.Gold;
		int coins = Data_SceneObjs.Instance.GoldTransform.childCount;

		// A press and then a release: one full press fires one shot.
		UI_Gold.Instance.btnShoot.SendMessage("OnPress", true);
		UI_Gold.Instance.btnShoot.SendMessage("OnPress", false);

		Assert.Equal(gold - 1, Player.Gold);
		Assert.Equal(coins + 1, Data_SceneObjs.Instance.GoldTransform.childCount);
	}

	[Fact]
	public void ACoinReachingTheBridgePaysGoldAndExperience()
	{
		Enter();
		Frames(6f);
		int gold = Player.Gold;
		int exp = Player.Exp;

		Trigger("ExpBox", Factory_Objs.CreateThingGold());

		Assert.Equal(gold + 1, Player.Gold);
		Assert.Equal(exp + 1, Player.Exp);
	}

	[Fact]
	public void ABoxCoinPaysItsRewardByBoxType()
	{
		Enter();
		Frames(6f);
		int gold = Player.Gold;

		Trigger("ExpBox", StaticFuns.CreateRewardBox(ENUM_BoxType.Coin5, Vector3.zero));
		Assert.Equal(gold + 5, Player.Gold);

		Trigger("ExpBox", StaticFuns.CreateRewardBox(ENUM_BoxType.VibrateCoin, Vector3.zero));
		// Gold is now 15 over the start: 5 from Coin5 and 10 from VibrateCoin.
		Assert.Equal(gold + 15, Player.Gold);

		// the wall box raises the wall (or keeps it up), to come down after its time
		Trigger("ExpBox", StaticFuns.CreateRewardBox(ENUM_BoxType.Wall, Vector3.zero));
		Frames(3f);
		Assert.True(StaticFuns.Wall.GetComponent<WallLogic>().IsInvoking("Invoke_DownWallBegin"));
	}

	[Fact]
	public void ACoinHittingAMonsterTakesItsBloodAndAKillFillsTheLevelBar()
	{
		Enter();
		Frames(6f);
		// Find gives null if no monster lacks a skill, and the test then fails at curHP.
		MonsterEntity me = LiveMonsters().Find(m => m.monsterInfo.SkillId <= 0);
		float hp = me.curHP;
		GoldEntity coin = Factory_Objs.CreateShootGold();

		me.SendMessage("OnCollisionEnter", new Collision(coin.gameObject));

		Assert.Equal(hp - Player.RealATK, me.curHP, 3);
		Assert.True(coin.hadAttacked);

		// the coin falls off the table and the next shot takes it from the pool: it hits as a new coin
		Trigger("ExpBox", coin.gameObject);
		GoldEntity again = Factory_Objs.CreateShootGold();
		// The pool hands back the same coin object.
		Assert.Same(coin.gameObject, again.gameObject);
		FrameLoop.RunFrame(0.05f);
		me.SendMessage("OnCollisionEnter", new Collision(again.gameObject));
		Assert.Equal(hp - 2 * Player.RealATK, me.curHP, 3);
		// Reuse must not add a second GoldEntity.
		Assert.Single(again.GetComponents<GoldEntity>());

		// a kill while a fire hit is on its way: the monster stays dead, killed once
		float bar = AGameClient.Instance.mapComponent.Percentage;
		int kills = Player.KilledMonsterCount;
		StaticFuns.DoSkillModuleHit(7);
		// Blood equal to one hit, so this coin kills and the fire hit lands on a dead monster.
		me.curHP = Player.RealATK;
		me.SendMessage("OnCollisionEnter", new Collision(Factory_Objs.CreateShootGold().gameObject));
		Frames(1.5f);

		Assert.True(AGameClient.Instance.mapComponent.Percentage > bar);
		Assert.Equal(0f, me.curHP);
		// The kill is counted once, not again for the fire hit.
		Assert.Equal(kills + 1, Player.KilledMonsterCount);
	}

	[Fact]
	public void EachItemButtonSpendsItsItemAndActs()
	{
		Enter();
		Frames(6f);
		// One of each item is given so every button below has something to spend.
		foreach (ENUM_Item item in new[] { ENUM_Item.Vibration, ENUM_Item.PushLong, ENUM_Item.WallUp, ENUM_Item.PickMonster })
			AClientApis.AddItem((int)item, 1);
		int vibrate = AClientApis.GetItem((int)ENUM_Item.Vibration).count;

		UI_Gold.Instance.btnZhendong.SendMessage("OnClick");
		Assert.Equal(vibrate - 1, AClientApis.GetItem((int)ENUM_Item.Vibration).count);

		int pick = AClientApis.GetItem((int)ENUM_Item.PickMonster).count;
		UI_Gold.Instance.btnPickUpMonster.SendMessage("OnClick");
		// A frame runs so the claw appears.
		FrameLoop.RunFrame(0.05f);
		Assert.Equal(pick - 1, AClientApis.GetItem((int)ENUM_Item.PickMonster).count);
		Assert.NotNull(PickUpMonster.Instance);

		int wall = AClientApis.GetItem((int)ENUM_Item.WallUp).count;
		UI_Gold.Instance.btnRoseWall.SendMessage("OnClick");
		Assert.Equal(wall - 1, AClientApis.GetItem((int)ENUM_Item.WallUp).count);

		int push = AClientApis.GetItem((int)ENUM_Item.PushLong).count;
		UI_Gold.Instance.btnPushLong.SendMessage("OnClick");
		Assert.Equal(push - 1, AClientApis.GetItem((int)ENUM_Item.PushLong).count);

		// the claw waits for a tap: over a monster it is the wrong target; over a coin it picks it and carries it off
		Frames(8.5f); // its first words at level 1 are over
		Assert.True(UI_Gold.Instance.IsNeedPick);
		Input.mousePosition = LiveMonsters()[0].transform.position;
		Shoot();
		Assert.Equal(Localization.Get("PickUpMonster1"), PickUpMonster.Instance.talkObj.GetComponent<UILabel>().text);
		Assert.True(UI_Gold.Instance.IsNeedPick);
		Transform coin = Data_SceneObjs.Instance.GoldTransform.Cast<Transform>().OrderBy(c => c.position.z).First(); // the nearest to the camera
		Input.mousePosition = coin.position;
		Shoot();
		Assert.False(UI_Gold.Instance.IsNeedPick);
		Frames(2.5f);
		Assert.Same(PickUpMonster.Instance.transform, coin.parent);
		int gold = Player.Gold;
		// After the pick, a shot costs gold as usual.
		Shoot();
		Assert.Equal(gold - 1, Player.Gold);
	}

	// a tap on the shoot button, the last one 0.35 s ago
	static void Shoot()
	{
		Frames(0.35f);
		Press(UI_Gold.Instance.btnShoot);
	}
}
