/*
 * Holds one player's saved state: currency, hero progress, items, unlocked monsters, timestamps,
 * wheel and gift timers, and per-chapter tallies. Init sets each field for a new player. Init
 * reads Excel_Hero, so if the hero table has no level-1 row when Init runs, the fallback numbers
 * are used. Gold is derived: reading it adds NoOffLineCoin and CurOffLineCoin, and assigning it
 * changes only NoOffLineCoin, so CurOffLineCoin keeps its value.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家数据,随AGameClient存档
/// </summary>
public class Avatar
{
	#region 金币钻石
	public int NoOffLineCoin;//正常获得的金币
	public int CurOffLineCoin;//离线补偿的金币,先花
	public int MaxOffLineCoin;//离线金币上限基数
	public int Diamond;
	public float PayedMoney;//累计充值
	public List<int> hadPayedPdList;//买过的商品(首充赠送,礼包)
	public int HadExchangeGold;//1:兑换过金币
	#endregion

	#region 英雄
	public int Level;
	public int Exp;
	public int MaxExp;
	public int Atk;
	public int CurHeroId;//1:骑士 2:法师
	public List<int> myHeroList;
	public List<int> beDoSkillList;//英雄身上的怪物技能
	#endregion

	public List<ItemInfo> itemList;//道具
	public List<int> unLockedMonsterList;//解锁的怪物
	public int HadGotoMaxLevel;//到过的最高关卡
	public int KilledMonsterCount;

	#region 时间
	public long TimeStamp;//网络时间(秒),-1为没有网络
	public long LastTimeStamp;//上次离线时间(秒)
	public long LastGetSevenDayReward;//上次领七天奖励的网络时间(秒)
	public int SevenRewardDay;//七天奖励第几天
	public int CurQiandaoWeekNum;//第几周签到
	public int lastGotoActivity;//中午宝箱活动的日期(DayOfYear)
	public int last8GotoActivity;//晚上宝箱怪活动的日期(DayOfYear)
	public long lastGotoVedio;//上次看视频(Ticks)
	public int curGotoVedioCount;//当天看视频次数
	public long lastShareTime;//上次分享(Ticks)
	#endregion

	#region 摇奖,转盘,限时礼包
	public int Yaojiangnum;//剩余免费摇奖次数
	public long YjLastTime;//下次免费摇奖时间(秒),-1为没有
	public int YaojiangRecordNum;
	public int ZhuanPanCount;//转盘的奖励宝箱数
	public int CurTimeLimitId;//当前限时礼包
	public long NextRefreshTimeLimit;//限时礼包下次刷新(Ticks),-1为没有
	#endregion

	#region 本章统计
	public int GoldRainCurLevelNum;
	public int curChapterCostGold;
	public int curChapterEarnedGold;
	public int curChapterRainCount;
	public int curChapterSnowCount;
	public int hadFailded;
	public float playerIncome;//金币权重:收入,-1为没有
	public float playerExpenditure;//金币权重:支出,-1为没有
	#endregion

	/// <summary>
	/// 金币=正常金币+离线金币
	/// </summary>
	public int Gold
	{
		get { return NoOffLineCoin + CurOffLineCoin; }
		// NoOffLineCoin can go negative. With CurOffLineCoin 30, setting Gold to 20 stores -10 in
		// NoOffLineCoin, and Gold then reads 20 again.
		set { NoOffLineCoin = value - CurOffLineCoin; }
	}

	/// <summary>
	/// 实际攻击力
	/// </summary>
	public int RealATK
	{
		// Returns Atk unchanged; no map buff or skill is applied here.
		get { return Atk; }
	}

	/// <summary>
	/// 新玩家
	/// </summary>
	public void Init()
	{
		NoOffLineCoin = 100;
		CurOffLineCoin = 0;
		MaxOffLineCoin = 20;
		Diamond = 10;
		PayedMoney = 0;
		hadPayedPdList = new List<int>();
		HadExchangeGold = 0;

		Level = 1;
		Exp = 0;
		HeroData hd = Excel_Hero.Instance.GetHeroDataByLevel(Level);
		// If level 1 is missing from the hero table, the fallback sets MaxExp to 300 and Atk to
		// Level, which is 1.
		if (hd != null)
		{
			MaxExp = hd.heroExp;
			Atk = hd.heroAtt;
		}
		else
		{
			MaxExp = 300;
			Atk = Level;
		}
		CurHeroId = 1;
		myHeroList = new List<int>() { 1 };
		beDoSkillList = new List<int>();

		itemList = new List<ItemInfo>();
		// Each of the four starter items gets a count of 3.
		itemList.Add(new ItemInfo((int)ENUM_Item.Vibration, 3));
		itemList.Add(new ItemInfo((int)ENUM_Item.PushLong, 3));
		itemList.Add(new ItemInfo((int)ENUM_Item.WallUp, 3));
		itemList.Add(new ItemInfo((int)ENUM_Item.PickMonster, 3));
		unLockedMonsterList = new List<int>() { 1, 2 };
		HadGotoMaxLevel = 1;
		KilledMonsterCount = 0;

		// The value -1 marks that no network time, offline time or seven-day claim is known yet.
		TimeStamp = -1;
		LastTimeStamp = -1;
		LastGetSevenDayReward = -1;
		SevenRewardDay = 1;
		CurQiandaoWeekNum = 1;
		lastGotoActivity = 0;
		last8GotoActivity = 0;
		lastGotoVedio = 0;
		curGotoVedioCount = 0;
		lastShareTime = 0;

		Yaojiangnum = 5;
		YjLastTime = -1;
		YaojiangRecordNum = 0;
		ZhuanPanCount = 0;
		CurTimeLimitId = 2000;
		NextRefreshTimeLimit = -1;

		GoldRainCurLevelNum = 0;
		curChapterCostGold = 0;
		curChapterEarnedGold = 0;
		curChapterRainCount = 0;
		curChapterSnowCount = 0;
		hadFailded = 0;
		// The value -1 stands for "no weight yet" on both sides.
		playerIncome = -1;
		playerExpenditure = -1;
	}
}
