/*
 * Static facade over the client's one avatar and one map state. It keeps the avatar's items,
 * experience, gold, diamonds and unlocked monsters, and it handles level switching, monster
 * spawning, kill progress and map buffs on the map component. Both objects are read from
 * AGameClient.Instance on first access and cached in static fields, so that instance must be
 * assigned before any member here is used. Many changes end by dispatching a named event through
 * EventListener so listeners can refresh. A chapter is ceil(level / 2), and even-numbered levels
 * count as boss levels.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 客户端的API，UI只能调用该API中定义的方法
/// </summary>
public class AClientApis
{
	private static MapComponent mapcom;

	private static Avatar myAvatar = null;
	/// <summary>
	/// Lazily cached; once set, the reference is not read from AGameClient again.
	/// </summary>
	public static Avatar MyAvatar
	{
		get
		{
			if (myAvatar == null)
			{
				myAvatar = AGameClient.Instance.myAvatar;
			}
			return myAvatar;
		}
	}

	public static MapComponent MapCompt
	{
		get
		{
			if (mapcom == null)
			{
				mapcom = AGameClient.Instance.mapComponent;
			}
			return mapcom;
		}
	}

	/// <summary>
	/// 升级逻辑在调用方判断
	/// </summary>
	public static void LevelUp()
	{

	}

	/// <summary>
	/// 使用道具，种类只有进化石
	/// </summary>
	/// <param name="itemID"></param>
	public static void UseItem(int itemID)
	{
		// The count is lowered only when the item exists and has at least one left; the analytics
		// call below runs in every case, reporting the enum name and a quantity of 1.
		var temp = GetItem(itemID);
		if (temp != null)
		{
			if (temp.count >= 1)
			{
				temp.count--;
			}
		}
		TalkingDataMgr.UseItem(((ENUM_Item)itemID).ToString(), 1);
	}

	public static void AddItem(int itemID, int count = 1)
	{
		// An existing entry is merged into; otherwise a new ItemInfo is appended. EventItemChange
		// fires in both cases.
		var temp = GetItem(itemID);
		if (temp != null)
		{
			temp.count += count;
		}
		else
		{
			temp = new ItemInfo(itemID, count);
			MyAvatar.itemList.Add(temp);
		}
		EventListener.Instance.DispatchEvent("EventItemChange", null);
	}

	public static ItemInfo GetItem(int itemID)
	{
		// Linear search that returns the first entry with the id, or null when there is none.
		for (int i = 0; i < MyAvatar.itemList.Count; i++)
		{
			if (MyAvatar.itemList[i].id == itemID)
			{
				return MyAvatar.itemList[i];
			}
		}
		return null;
	}

	public static ItemInfo RandomOneOwneredItem()
	{
		// Only items with a positive count are candidates; the method returns null when there are
		// none.
		List<ItemInfo> ilist = new List<ItemInfo>();
		for (int i = 0; i < MyAvatar.itemList.Count; i++)
		{
			if (MyAvatar.itemList[i].count > 0)
			{
				ilist.Add(MyAvatar.itemList[i]);
			}
		}
		if (ilist.Count > 0)
		{
			return ApiRandom.GetRandomOneFromList<ItemInfo>(ilist);
		}
		return null;
	}

	public static bool AddExp(int expV)
	{
		// From level 30 on, experience is capped by the current chapter's strength. The cached
		// base HP is reloaded only when the chapter advances, using level model id chapter*2, the
		// even (boss) level of that chapter.
		if (AGameClient.Instance.myAvatar.Level >= 30)
		{
			if (GetCurChapter() > curUseChapter)
			{
				curUseChapter = GetCurChapter();
				curChapterMonsterBaseHp = Excel_Level.Instance.GetLevelModelByID(curUseChapter * 2).baseBlood;
			}
			// Example: level 40 and baseBlood 150 give 160 >= 150, so the call returns false and
			// no experience is added.
			if ((AGameClient.Instance.myAvatar.Level * 4) >= curChapterMonsterBaseHp)
			{
				return false;
			}
		}
		MyAvatar.Exp += expV;
		// At most one level is gained per call, and Exp restarts at 0, so any amount above MaxExp
		// is dropped.
		if (MyAvatar.Exp >= MyAvatar.MaxExp)
		{
			MyAvatar.Level += 1;
			MyAvatar.Exp = 0;
			var hd = Excel_Hero.Instance.GetHeroDataByLevel(MyAvatar.Level);
			if (hd != null)
			{
				MyAvatar.MaxExp = hd.heroExp;
				MyAvatar.Atk = hd.heroAtt;
			}
			else
			{
				// Fallback used when no hero data exists for the new level.
				MyAvatar.MaxExp = 300;
				MyAvatar.Atk = MyAvatar.Level;
			}
			EventListener.Instance.DispatchEvent("EventLevelUp", null);
			// No EventExpChange is sent on reaching level 2.
			if (MyAvatar.Level != 2)
			{
				int[] args = new int[] { MyAvatar.Level, MyAvatar.Exp, MyAvatar.MaxExp };
				EventListener.Instance.DispatchEvent("EventExpChange", args);
			}
		}
		else
		{
			// Progress events are withheld while UI_Gold is missing or its experience guide is
			// running.
			if (UI_Gold.Instance != null && !UI_Gold.Instance.isExpGuideing)
			{
				int[] args = new int[] { MyAvatar.Level, MyAvatar.Exp, MyAvatar.MaxExp };
				EventListener.Instance.DispatchEvent("EventExpChange", args);
			}
		}
		return true;
	}

	/// <summary>
	/// 加金币，在战斗中增加的金币是不断变化的，离线补偿的时候增加一定的金币
	/// </summary>
	/// <param name="goldV">为正增加，为负减少</param>
	/// <param name="isNeedWeight">是否需要权重控制，默认为需要</param>
	public static void AddGold(int goldV,bool isNeedWeight = true)
	{
		// Positive amounts are reported as income and zero or negative amounts as expenditure, but
		// only when a GameWeight instance exists.
		if (isNeedWeight)
		{
			if (goldV > 0)
			{
				if (GameWeight.Instance != null)
				{
					GameWeight.Instance.GameIncome(goldV);
				}
			}
			else
			{
				if (GameWeight.Instance != null)
				{
					GameWeight.Instance.GameExpenditure(goldV);
				}
			}
		}


		// Spending draws on the offline coin pool first while it is positive. Example: pool 50 and
		// goldV -80 leave -30, so Gold drops by 30 and the pool is set to 0.
		if (AGameClient.Instance.myAvatar.CurOffLineCoin > 0 && goldV <= 0)
		{
			#region 长时间离线领取的时候才会计算出离线金币
			AGameClient.Instance.myAvatar.CurOffLineCoin = AGameClient.Instance.myAvatar.CurOffLineCoin + goldV;

			if (AGameClient.Instance.myAvatar.CurOffLineCoin < 0)
			{
				MyAvatar.Gold += AGameClient.Instance.myAvatar.CurOffLineCoin;
				AGameClient.Instance.myAvatar.CurOffLineCoin = 0;
			}
			#endregion
		}
		else
		{
			#region 正常增加
			// Every other case, including spending when the pool is empty, goes to NoOffLineCoin.
			MyAvatar.NoOffLineCoin += goldV;
			#endregion
		}

		EventListener.Instance.DispatchEvent("EventGoldChange", goldV);
	}


	public static void AddDiamond(int diamondNum)
	{
		MyAvatar.Diamond += diamondNum;
		EventListener.Instance.DispatchEvent("EventDiamondChange", diamondNum);
	}

	public static void AddUnlockMonster(int monsterId)
	{
		// Keeps the list free of duplicate ids.
		if (MyAvatar.unLockedMonsterList.Contains(monsterId))
		{
		}
		else
		{
			MyAvatar.unLockedMonsterList.Add(monsterId);
		}
	}

	public static List<int> GetUnlockMonsters()
	{
		// Returns the live list, not a copy.
		return MyAvatar.unLockedMonsterList;
	}

	#region 地图相关
	public static void GotoMap(int levelID,bool isPre = false)
	{
		// HadGotoMaxLevel records the highest level ever entered.
		if (levelID > MyAvatar.HadGotoMaxLevel)
		{
			MyAvatar.HadGotoMaxLevel = levelID;
		}
		// Stepping back one level starts the progress bar at 0.75. Any other move starts it at 0
		// and, for odd levels, sets BossCanAttack to -1.
		if (levelID == (MapCompt.Level - 1))
		{
			MapCompt.Percentage = 0.75f;
		}					
		else
		{
			MapCompt.Percentage = 0;
			if (levelID % 2 != 0)
			{
				MapCompt.BossCanAttack = -1;
			}
		}
		MapCompt.Level = levelID;
		var model = Excel_Level.Instance.GetLevelModelByID(MapCompt.Level);
		// Rebuilds the monster list and resets spawn and kill counters and the time limit from the
		// level model.
		MapCompt.monsterList = StaticFuns.CreateRealLevelDataFromModel(model);
		MapCompt.hadBornedLevelTagCount = 0;
		MapCompt.hadKilledMonsterCount = 0;
		MapCompt.lastTime = model.limitTime;
		// isPre switches the level without notifying listeners.
		if (!isPre)
		{
			SendMapChangeEvent();
		}
		if (MapCompt.Level == 2)
		{
			if (GuideMgr.Instance != null)
			{
				if (!GuideMgr.Instance.isGuideFinish("Guide_BossLevel"))
				{
					GuideMgr.Instance.BossLevelGuide();
				}
			}
		}
		// From level 6 on, the hero guide runs unless the hero list already holds id 2, in which
		// case both hero guide steps are marked finished.
		if (MapCompt.Level >= 6)
		{
			if (GuideMgr.Instance != null)
			{
				if (!GuideMgr.Instance.isGuideFinish("Guide_Hero1"))
				{
					bool hasFashi = false;
					for (int i = 0; i < AGameClient.Instance.myAvatar.myHeroList.Count; i++)
					{
						if (AGameClient.Instance.myAvatar.myHeroList[i] == 2)
						{
							hasFashi = true;
							break;
						}
					}
					if (hasFashi)
					{
						if (GuideMgr.Instance != null)
						{
							GuideMgr.Instance.SetGuideFinish("Guide_Hero1");
							GuideMgr.Instance.SetGuideFinish("Guide_FashiOver");
						}
					}
					else
					{
						GuideMgr.Instance.HeroGuide();
					}
				}
			}
		}
	}

	public static void SendMapChangeEvent()
	{
		// EventMapSliderChange is dispatched before EventChangedMap, which carries the level
		// model.
		var model = Excel_Level.Instance.GetLevelModelByID(MapCompt.Level);
      
		EventListener.Instance.DispatchEvent("EventMapSliderChange", null);
       
		EventListener.Instance.DispatchEvent("EventChangedMap", model);
	}

	public static bool ShouldBornLeveltagMonster()
	{
		// Three kills since the last level-tag spawn allow the next tag monster.
		if (MapCompt.hadKilledMonsterCount >= 3)
		{
			return true;
		}
		return false;
	}

	public static MonsterInfo GetNextBornMonster(LevelModel levelMode)
	{
		MonsterInfo nextMonster = new MonsterInfo();
		// Boss levels, or fewer than three kills, give a random unlocked monster. Otherwise
		// levelMode must be a NormalLevel.
		if (levelMode.isBossLevel || !ShouldBornLeveltagMonster())
		{
			nextMonster = StaticFuns.GetRandomUnLockMonster();
		}
		else
		{
			int hadBornTagCount = MapCompt.hadBornedLevelTagCount;
			List<int> monlist = ((NormalLevel)levelMode).monsterList;
			int selectIndex = 0;
			// Tag monsters come out in list order, then at random once the list is used up.
			// Example: with two entries, the third spawn picks index 0 or 1, since Range's upper
			// bound is exclusive.
			if (hadBornTagCount < monlist.Count)
			{
				selectIndex = hadBornTagCount;
			}
			else
			{
				selectIndex = UnityEngine.Random.Range(0, monlist.Count);
			}
			nextMonster.Id = monlist[selectIndex];
			List<int> skillist = ((NormalLevel)levelMode).monsterSkillList;
			// The skill list runs parallel to the monster list; a missing entry means skill 0.
			if (skillist.Count > selectIndex)
			{
				nextMonster.SkillId = ((NormalLevel)levelMode).monsterSkillList[selectIndex];
			}
			else
			{
				nextMonster.SkillId = 0;
			}

			nextMonster.hpPercentage = 1f;
			MapCompt.hadBornedLevelTagCount++;
			// Resetting the kill count means three more kills are needed before the next tag
			// monster.
			MapCompt.hadKilledMonsterCount = 0;
		}
		return nextMonster;
	}

	public static List<MonsterInfo> GetMonsterList()
	{
		return MapCompt.monsterList;
	}
	public static MonsterInfo GetMonsterByPos(int pos)
	{
		for (int i = 0; i < MapCompt.monsterList.Count; i++)
		{
			if (MapCompt.monsterList[i].posIndex == pos)
			{
				return MapCompt.monsterList[i];
			}
		}
		return null;
	}

	static int curUseChapter = 0;
	static int curChapterMonsterBaseHp;
	public static void KilledMonster(MonsterInfo mf)
	{
		// Id 1000 is removed without unlocking, progress or an event.
		if (mf.Id == 1000)
		{
			MapCompt.monsterList.Remove(mf);
		}
		else
		{
			AClientApis.AddUnlockMonster(mf.Id);
			MapCompt.hadKilledMonsterCount++;
			MapCompt.monsterList.Remove(mf);
			if (Level_Normal.Instance.levelModel.isBossLevel)
			{
				// On a boss level, only the monster at position 0 adds progress, and it adds a
				// full 1.
				if (mf.posIndex == 0)
				{
					MapCompt.Percentage += 1;
				}
			}
			else
			{
				// baseV = 1 + chapter*0.02, capped at 3 from chapter 100. Example: chapter 10
				// gives 1.2, so a normal kill adds about 0.042 and an elite about 0.067.
				float baseV = (1f + AClientApis.GetCurChapter() * 0.02f) > 3 ? 3 : (1f + AClientApis.GetCurChapter() * 0.02f);
				if (mf.IsElite)
				{
					MapCompt.Percentage += 0.08f / baseV;
				}
				else
				{
					MapCompt.Percentage += 0.05f / baseV;
				}
			}
			EventListener.Instance.DispatchEvent("EventMapSliderChange", null);
		}
	}

	public static void CreatedNewMonster(MonsterInfo mf)
	{
		// Replaces the monster at the same position, or appends one, so this path keeps at most
		// one monster per position.
		for (int i = 0; i < MapCompt.monsterList.Count; i++)
		{
			if (MapCompt.monsterList[i].posIndex == mf.posIndex)
			{
				MapCompt.monsterList[i] = mf;
				return;
			}
		}
		MapCompt.monsterList.Add(mf);
	}
	#endregion

	public static List<ThingInfo> GetThingsInfo()
	{
		return MapCompt.thingList;
	}
	public static void UpdateThingsInfo(List<ThingInfo> thingsInfo)
	{
		// Storing things marks the client as no longer a first install.
		AGameClient.Instance.isFirstInstall = false;
		MapCompt.thingList = thingsInfo;
	}

	public static bool isCanReChallengeBossLv(LevelModel lm)
	{
		if (!lm.isBossLevel)
		{
			// True only for a non-boss level when the player has already reached the level right
			// after it.
			if(MyAvatar.HadGotoMaxLevel >=(lm.levelId + 1))
		    {
                return true;
		    }
		}
		return false;
	}

	public static bool isBossLevel()
	{
		// Even level numbers are boss levels.
		if (MapCompt.Level % 2 == 0)
		{
			return true;
		}
		return false;
	}

	public static int GetCurChapter()
	{
		// Example: level 3 gives chapter 2, and level 4 also gives chapter 2.
		return Mathf.CeilToInt(MapCompt.Level / 2f);
	}

	public static void SavaData()
	{
	}

	#region Buff技能
	public static void DoMapBuff(MapBuffInfo mp)
	{
		// Removing first keeps at most one buff per buff id.
		AClientApis.ClearMapBuff(mp.buffID);
		MapCompt.buffList.Add(mp);
	}

	public static void ClearMapBuff(int skillID)
	{
		MapBuffInfo temp = MapCompt.GetBuff(skillID);
		if (temp != null)
		{
			MapCompt.buffList.Remove(temp);
		}
	}
	#endregion

	#region 商店购买的
	public static void BuyDiamond(int count)
	{
		AddDiamond(count);
	}

	public static void BuyGold(int count)
	{
		// Purchased gold skips the income weighting.
		AddGold(count,false);
	}
	#endregion

}
