using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainScene;
using static TestWorld;

// The game screen's mechanics (issue 9), each through the game's own classes on the "MainScene" scene, with the
// physics callbacks, presses and swipes the engine and NGUI would send. What GameplayTests shows is not repeated.
public class MechanicsTests : GameTest
{
	/// <summary>
	/// Every coin in flight carries this tag.
	/// </summary>
	static GameObject[] Flying() { return GameObject.FindGameObjectsWithTag("ShootGold"); }

	static GameObject Coin() { return Factory_Objs.CreateShootGold().gameObject; }

	static void Kill(MonsterEntity me)
	{
		// With one hit's worth of blood left, a single coin takes it to zero.
		me.curHP = Player.RealATK;
		Collide(me, Coin());
	}

	/// <summary>
	/// Null when nothing stands on the point.
	/// </summary>
	static MonsterEntity At(int point) { return StaticFuns.MonsterPoints[point].GetComponentInChildren<MonsterEntity>(); }

	// the save's monsters on the seven points, with these skills (ENUM_MonsteSkill), point 0 first
	static Action SkillsAt(params int[] skills)
	{
		// Needs at least seven skills. It runs as the save action, after the load and before the
		// monsters are made.
		return () => { for (int i = 0; i < 7; i++) Map.monsterList[i].SkillId = skills[i]; };
	}

	/// <summary>
	/// Transform.Find also reaches inactive children, so a weather that is off can still be read.
	/// </summary>
	static GameObject Weather(string name) { return StaticFuns.WeatherContainer.transform.Find(name).gameObject; }

	/// <summary>
	/// Coins and boxes lying on the table together.
	/// </summary>
	static int Table() { return Data_SceneObjs.Instance.GoldTransform.childCount + Data_SceneObjs.Instance.GiftTransform.childCount; }

	// what NGUI sends the shoot button for a swipe across it (a tap: MainScene.Press)
	static void Swipe(GameObject button, Vector2 delta)
	{
		button.SendMessage("OnPress", true);
		// The drag comes between press and release. (-60, 0) is sideways, for the wheel; (0, 60)
		// is upward, for a fireball.
		button.SendMessage("OnDrag", delta);
		button.SendMessage("OnPress", false);
	}

	[Fact]
	public void HoldingShootFiresWhileGoldLastsThenTheTipLeadsToTheShop_ShrunkCoinsWhileCoinSmall()
	{
		// 4 gold: one for the shrunk shot, then three while the button is held.
		Enter(() => Player.Gold = 4);
		Frames(6f);
		GameObject shoot = UI_Gold.Instance.btnShoot;

		// the coin-small bullet reached the hero: its shots are half size, for ten seconds
		HeroEntity.Instance.gameObject.AddComponent<CoinSmallLogic>();
		Frames(0.1f);
		Press(shoot);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), Flying().Single().transform.localScale);
		// Ten seconds pass, so coin-small has run out.
		Frames(10f);
		Assert.Equal(ENUM_HeroState.Normal, HeroEntity.Instance.mHeroState);

		shoot.SendMessage("OnPress", true);
		Frames(1f);
		shoot.SendMessage("OnPress", false);
		Assert.Equal(0, Player.Gold);
		// The shrunk coin is still in flight, so only the three full-size coins fired while
		// holding are counted.
		Assert.Equal(3, Flying().Count(c => c.transform.localScale == StaticFuns.CoinScole));

		Frames(0.5f);
		Press(shoot);
		// The game stays paused while the tip shows.
		Assert.True(StaticFuns.isPause);
		Assert.Equal(Localization.Get("NotEnoughGold"), UI_Tishi.Instance.lbContent.text);
		Tap("btnRight");
		Assert.NotNull(Live<UI_Shop>());
	}

	[Fact]
	public void LevelUpFiresItsEffectAndFreeSkill_ExperienceStopsAtTheCap()
	{
		// One point short of the level.
		Enter(() => { Player.Level = 2; Player.Exp = Player.MaxExp - 1; });
		Frames(6f);
		PushingBenchLogic push = GameObject.FindGameObjectWithTag("PushBox").GetComponent<PushingBenchLogic>();
		int longer = push.longNum;

		// One coin in the box is the missing point: level 3, none left over.
		Trigger("ExpBox", Factory_Objs.CreateThingGold());

		Assert.Equal(3, Player.Level);
		Assert.Equal(0, Player.Exp);
		Assert.Contains(FrameLoop.LiveObjects(), g => g.name.StartsWith("FireworksEffect") && g.activeInHierarchy);
		// The level-up's free skill makes the pusher one step longer.
		Assert.Equal(longer + 1, push.longNum);

		// from level 30 a chapter's monsters no longer give experience once the hero is four times their blood
		Player.Level = 30;
		int exp = Player.Exp, gold = Player.Gold;
		Trigger("ExpBox", Factory_Objs.CreateThingGold());
		// The coin still pays, but gives no experience.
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

		foreach (int point in new[] { 3, 0 }) Kill(At(point));   // both at the front

		// Seven points less the two killed.
		Assert.Equal(5, LiveMonsters().Count);
		Assert.Equal(boxes + 1, Data_SceneObjs.Instance.GiftTransform.childCount);   // the elite's one coin box
		// the turntable carries point 0 to the back first: there it is refilled
		Assert.True(RunUntil(() => LiveMonsters().Count == 6));
		Assert.True(At(0).curHP > 0);
		// Past z = 1.6 means at the back; at rest only points 3 and 4 are there.
		Assert.True(StaticFuns.MonsterPoints[0].transform.position.z > 1.6f);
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
			// One frame lets the shop open.
			FrameLoop.RunFrame(0.05f);
			UI_Shop shop = Live<UI_Shop>();
			Assert.NotNull(shop);
			// Closed before the next button, so a shop left over from the last one cannot pass the
			// check.
			shop.OnCloseUI();
			FrameLoop.RunFrame(0.05f);
		}
		Assert.Null(PickUpMonster.Instance);
		// No button spent an item or drove a count below zero.
		Assert.All(Player.itemList, i => Assert.Equal(0, i.count));
	}

	[Fact]
	public void SkillsOnTheTableActAndEnd()
	{
		// the protege (0) between the shield-maker (1) and the jumper (6); the big one (2), the healer (5)
		Enter(SkillsAt(6, 8, 12, 0, 0, 4, 13));
		Frames(4f);
		MonsterEntity[] at = Enumerable.Range(0, 7).Select(At).ToArray();
		// The protege's neighbours carry skill 6.
		Assert.Contains(6, at[1].monsterInfo.beDoSkillList);
		Assert.Contains(6, at[6].monsterInfo.beDoSkillList);
		float hp = at[0].curHP;
		Collide(at[0], Coin());
		// The protected monster takes no harm.
		Assert.Equal(hp, at[0].curHP);
		Collide(at[3], Coin());
		// At 3 the healer's target; at 4 the big one's target, before it grows.
		float hurt = at[3].curHP, scale = at[4].transform.localScale.x, max = at[4].maxHP;

		Frames(8f);
		Assert.True(at[3].curHP > hurt);
		// 1.3 times the size and its blood up by Atk, eight seconds on.
		Assert.Equal(scale * 1.3f, at[4].transform.localScale.x, 3);
		Assert.Equal(max + Player.Atk, at[4].maxHP, 3);
		Assert.Contains(at, m => m.monsterInfo.beDoSkillList.Contains(8));
		Frames(9f);
		// Skill 8 is gone 17 seconds in.
		Assert.DoesNotContain(at, m => m.monsterInfo.beDoSkillList.Contains(8));
		Assert.NotNull(at[6].GetComponent<MonsterJumpLogic>()); // it jumps once at the front of the turntable

		Kill(at[2]);
		Frames(3.5f);
		// Killing the big one undoes both.
		Assert.Equal(max, at[4].maxHP, 3);
		Assert.Equal(scale, at[4].transform.localScale.x, 3);
		Kill(at[1]);
		Kill(at[6]);
		// With both neighbours dead, the protege loses its skill.
		Assert.Equal(-1, at[0].monsterInfo.SkillId);
		Collide(at[0], Coin());
		Assert.True(at[0].curHP < hp);
	}

	[Fact]
	public void SkillsOnTheHeroAndTheSkyActAndEnd()
	{
		// rain (1), coin-small (2), eclipse (3), hero speed-up (5), hero dizzy (6)
		Enter(SkillsAt(0, 3, 7, 1, 0, 10, 11));
		Frames(7f);
		Assert.True(Weather("FX_Rain").activeSelf);
		// Point 1's skill (3) drops to 0 once it has been cast.
		Assert.Equal(0, At(1).monsterInfo.SkillId);
		Vector3 force = UI_Gold.Instance.force;

		Frames(5f);
		Assert.Equal(force, UI_Gold.Instance.force); // the dizzy one is still at the back of the turntable
		Assert.True(StaticFuns.ShootGoldModel.GetComponent<ShootGoldAnimation>().isSuperSpeed);
		Assert.Equal(ENUM_HeroState.CoinSmall, HeroEntity.Instance.mHeroState);
		// Dizzy halves the shot's force.
		Assert.True(RunUntil(() => UI_Gold.Instance.force == force / 2)); // carried to the front, it casts
		Assert.True(StaticFuns.MonsterPoints[6].transform.position.z <= 1.6f);

		Frames(5f);
		Assert.Equal(force, UI_Gold.Instance.force);
		Assert.Equal(ENUM_HeroState.Normal, HeroEntity.Instance.mHeroState);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Moon").GetComponent<EclipseLogic>());
		Assert.NotNull(Map.GetBuff(MapBuffType.Eclpse));
	}

	[Fact]
	public void AFullBarShowsTheBoss_NotYetBringsItsRaid_TheChallengeTimesOutBackAMapOnTheFailScreen()
	{
		// 0.99: one kill fills the bar.
		Enter(() => { AClientApis.GotoMap(3, true); Map.Percentage = 0.99f; Player.Gold = 100; Player.Level = 6; });
		Frames(6f);
		Kill(LiveMonsters().First());
		Frames(3f);
		Assert.NotNull(Live<UI_BossShow>());

		Tap("btnClose");
		int table = Table();
		// The raid comes 31 seconds after "not yet".
		Frames(31f);
		BossRobLogic boss = BossRobLogic.Instance;
		Assert.NotNull(boss);
		// the fire wall sweeps the table: what it picked flies to the boss, which takes it
		GameObject fire = Live<BossRobHuoLogic>().gameObject;
		// A list made before the sweep, since the things it picks leave the table.
		var things = Data_SceneObjs.Instance.GoldTransform.Cast<Transform>().Concat(Data_SceneObjs.Instance.GiftTransform.Cast<Transform>()).ToList();
		things.ForEach(t => fire.SendMessage("OnTriggerEnter", t.GetComponent<Collider>()));
		Frames(1f);
		// Only what came within one unit of the boss reaches it.
		things.Where(t => Vector3.Distance(t.position, boss.transform.position) < 1f).ToList().ForEach(t => Collide(boss, t.gameObject));
		Assert.True(Table() < table);
		Frames(8f);
		Assert.Null(BossRobLogic.Instance);
		Assert.Equal(1, Map.BossCanAttack);

		Tap("btnRechallage");
		Tap("btnTiaozhan");
		Assert.Equal(4, Map.Level);
		Frames(6f);
		Assert.Equal(ENUM_MonsterType.BOSS, StaticFuns.GetBossMonster().monsterType);
		// 91 seconds is past the challenge's time: back to map 3, with the bar at 0.75.
		Frames(91f);
		Assert.Equal(3, Map.Level);
		Assert.Equal(0.75f, Map.Percentage);
		Assert.NotNull(UI_Fail.Instance);
		Frames(4f);
		OneMonsterAPoint();
	}

	// after a map change the old monsters are gone and the new map's stand one a point
	static void OneMonsterAPoint()
	{
		Assert.All(StaticFuns.MonsterPoints, p => Assert.Single(p.GetComponentsInChildren<MonsterEntity>()));
	}

	[Fact]
	public void ABossWinPaysAndMovesToTheNextLevel()
	{
		Enter(() => AClientApis.GotoMap(4, true));
		Frames(8f);
		int gold = Player.Gold;

		Kill(StaticFuns.GetBossMonster());
		Assert.Equal(5, Map.Level);
		Frames(3f);
		// At least 200 gold, paid within three seconds.
		Assert.True(Player.Gold >= gold + 200);
		Frames(1f);
		OneMonsterAPoint();
	}

	[Fact]
	public void TenRewardBoxesStartTheWheel_ASwipePicksAnOutcomeThatPaysWhatItSays()
	{
		// Seen already, so no tutorial covers the wheel.
		GuidesSeen("Guide_DialNum", "Guide_DialNumAdd");
		Enter(() => { Player.Level = 10; AClientApis.GotoMap(13, true); });
		Frames(6f);
		for (int i = 0; i < 10; i++) Trigger("RewardBoxHole", StaticFuns.CreateRewardBox(ENUM_BoxType.Coin1, Vector3.zero));
		RewardCircle wheel = StaticFuns.RewardCL;
		Assert.True(wheel.isCreatingReward);

		// the outcome the boxes drew, then each outcome in turn as the wheel takes it
		foreach (ENUM_RewardType next in new[] { (ENUM_RewardType)wheel.rewardList[0] }.Concat(Enum.GetValues<ENUM_RewardType>()))
		{
			if (!wheel.isCreatingReward) wheel.AddReward(next);
			ENUM_RewardType type = (ENUM_RewardType)wheel.rewardList[0];
			var hp = LiveMonsters().ToDictionary(m => m, m => m.curHP);
			int coins = Data_SceneObjs.Instance.GoldTransform.childCount, boxes = Data_SceneObjs.Instance.GiftTransform.childCount;
			Frames(0.5f);
			Swipe(UI_Gold.Instance.btnShoot, new Vector2(-60, 0));
			// Nine seconds a turn in all, 0.5 plus 8.5.
			Frames(8.5f);
			int hit = hp.Count(kv => kv.Key.curHP < kv.Value);
			if (type == ENUM_RewardType.AllFireHit || type == ENUM_RewardType.AllStormLight) Assert.Equal(hp.Count, hit);
			else if (type == ENUM_RewardType.OneFireHit || type == ENUM_RewardType.OneStormLight) Assert.Equal(1, hit);
			else if (type == ENUM_RewardType.GoldRain) Assert.Equal(coins + 10, Data_SceneObjs.Instance.GoldTransform.childCount);
			else Assert.Equal(boxes + 1, Data_SceneObjs.Instance.GiftTransform.childCount);
			Assert.False(wheel.isCreatingReward);
		}
		// a gold box is drawn from the ten coin boxes
		Assert.Equal(Enumerable.Range(0, 10), StaticFuns.GoldEnumBoxList.Select(b => b.EnumType));
	}

	[Fact]
	public void PassiveGoldComesOnceAMinuteUntilFiveIdleMinutes_CoinRainWhenTheTableRunsLow()
	{
		Enter(() => Player.Level = 2);
		Frames(6f);
		// Every coin on the table goes into the box, so the table is empty.
		Data_SceneObjs.Instance.GoldTransform.Cast<Transform>().ToList().ForEach(c => Trigger("ExpBox", c.gameObject));
		int gold = Player.Gold;

		Frames(4f);
		// The coin rain fills the table back up to 20.
		Assert.Equal(20, Data_SceneObjs.Instance.GoldTransform.childCount);
		Assert.Equal(1, Player.GoldRainCurLevelNum);

		// 6 + 4 + 51 = 61 seconds in: one minute, one coin.
		Frames(51f, 0.5f);
		Assert.Equal(gold + 1, Player.Gold);
		// Ten minutes in, only four coins, as five idle minutes end the pay.
		Frames(540f, 0.5f);
		Assert.Equal(gold + 4, Player.Gold);

		// a shot wakes it again
		Press(UI_Gold.Instance.btnShoot);
		Frames(61f, 0.5f);
		// The shot spent one gold and one minute paid it back, so the total is unchanged.
		Assert.Equal(gold + 4, Player.Gold);
	}

	// 2024-03-01 at the given hour, Beijing time, as the time page gives it (seconds since 1970)
	static long BeijingTime(int hour) { return new DateTimeOffset(2024, 3, 1, hour, 30, 0, TimeSpan.FromHours(8)).ToUnixTimeSeconds(); }

	[Fact]
	public void TheNoonChestPaysForHitsAndCountsDown_TheEveningBringsBoxMonsters()
	{
		Enter(() => Player.TimeStamp = BeijingTime(12));
		Frames(6f);
		BoxTime chest = BoxTime.Instance;
		Assert.True(chest.isWaitingForRun);
		int gold = Player.Gold;
		Collide(chest, Coin());
		// Each hit on the chest pays 2 gold.
		Assert.Equal(gold + 2, Player.Gold);
		Press(UI_Gold.Instance.btnShoot);
		// The chest counts down and is gone within 62 seconds.
		Frames(62f);
		Assert.Null(BoxTime.Instance);

		// the evening time, as NetWarkTimeMrg sets it from the time page, then what it does with it
		Player.TimeStamp = BeijingTime(19);
		NetWarkTimeMrg.JudgeIsOpenActivety(StaticFuns.GetNetWorkTime());
		Assert.Null(BoxTime.Instance);
		Kill(At(3));
		Frames(6f);
		BoxMonster box = At(3) as BoxMonster;
		Assert.NotNull(box);
		int boxes = Data_SceneObjs.Instance.GiftTransform.childCount;
		Kill(box);
		// A box monster drops at least four boxes.
		Assert.True(Data_SceneObjs.Instance.GiftTransform.childCount >= boxes + 4);
		Assert.Equal(1, Level_Normal.Instance.HadKilledBoxCount);
	}

	[Fact]
	public void WeatherAndSkyStartFromTheirBuffsLastTheirTimeEndAndComeBackAfterARestart()
	{
		Enter();
		Frames(6f);
		// weather turned on with no buff turns itself off, the coins' friction as it was
		PhysicMaterial coins = Weather("snow").GetComponent<SnowWeather>().pm;
		foreach (string name in new[] { "FX_Rain", "snow" })
		{
			Weather(name).SetActive(true);
			// With no rain or snow buff, a weather turned on switches itself straight back off.
			Assert.False(Weather(name).activeSelf);
		}
		Assert.Equal(0.6f, coins.dynamicFriction);
		Assert.DoesNotContain("Exception", log.ToString());
		// A rain box in the experience box brings the rain buff.
		Trigger("ExpBox", StaticFuns.CreateRewardBox(ENUM_BoxType.Rain, Vector3.zero));
		StaticFuns.SkillEclipse();
		StaticFuns.Skill_RedSky();
		Frames(10f);
		Assert.True(Weather("FX_Rain").activeSelf);
		Assert.True(UI_Gold.Instance.mHeimu.gameObject.activeSelf);
		Assert.Equal(Color.red, RenderSettings.fogColor);
		Assert.True(GameObject.Find("NightWitch").transform.position.x > -30);
		// Rain, eclipse and red sky, as buffs 1, 2 and 3.
		Assert.Equal(new[] { 1, 2, 3 }, Map.buffList.Select(b => b.buffID).OrderBy(b => b));
		float rain = Map.GetBuff(MapBuffType.Rain).lastTime;
		GameDataManager.Save();

		// A new process on the same data, so the buffs come back from the save alone.
		FreshProcess(dataPath);
		Enter();
		FrameLoop.RunFrame(0.05f);
		Assert.True(Weather("FX_Rain").activeSelf);
		// Up to 0.2 seconds may pass between the save and the read.
		Assert.InRange(Map.GetBuff(MapBuffType.Rain).lastTime, rain - 0.2f, rain);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Moon").GetComponent<EclipseLogic>());
		Assert.NotNull(Map.GetBuff(MapBuffType.RedSky));

		Frames(55f);
		Assert.False(Weather("FX_Rain").activeSelf);
		Assert.Empty(Map.buffList);
		Assert.Null(GameObject.FindGameObjectWithTag("Moon").GetComponent<EclipseLogic>());
		Frames(12f);
		// Twelve seconds more and the fog is back to the night colour given in SceneObjects.
		Assert.Equal(new Color(0f, 0f, 1f), RenderSettings.fogColor);
	}

	[Fact]
	public void TheKnightAttacksWithEachShot_TheMageChargesUpAndASwipeUpFiresFireballs()
	{
		GuidesSeen("Guide_Fashiyanbao");
		Enter(() => { Player.Level = 2; Player.CurHeroId = 2; Player.myHeroList.Add(2); });
		Frames(6f);
		GameObject shoot = UI_Gold.Instance.btnShoot;
		for (int i = 0; i < 10; i++) { Press(shoot); Frames(0.35f); }
		Assert.Equal("AttackSelect", HeroEntity.Instance.GetComponent<Animator>().currentState);
		Assert.True(HeroEntity.Instance.CanFreeHeroSkill());

		int gold = Player.Gold;
		MonsterEntity me = LiveMonsters().First();
		for (int i = 0; i < 5; i++)
		{
			GameObject[] before = Flying();
			Swipe(shoot, new Vector2(0, 60));
			GoldEntity fireball = Flying().Except(before).Single().GetComponent<GoldEntity>();
			Assert.Equal(CoinSkillType.Yanbao, fireball.CoinType);
			float hp = me.curHP;
			Collide(me, fireball.gameObject);
			// A fireball hits for 1.5 times RealATK.
			Assert.Equal(hp - Player.RealATK * 1.5f, me.curHP, 3);
			Frames(0.35f);
		}
		// Fireballs cost no gold.
		Assert.Equal(gold, Player.Gold);
		// Five fireballs use up the charge.
		Assert.False(HeroEntity.Instance.CanFreeHeroSkill());
	}
}
