/*
 * Holds the current level's saved state: progress, boss timer, monsters, table objects and active
 * map buffs. GetBuff scans buffList in order and returns the first entry with a matching buffID,
 * or null. It needs buffList to be non-null, which Init guarantees.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 地图(关卡)数据,随AGameClient存档
/// </summary>
public class MapComponent
{
	public int Level;//当前关卡
	public float Percentage;//关卡进度,1为满
	public int BossCanAttack;//-1:不能挑战Boss
	public float lastTime;//Boss关剩余时间
	public int hadBornedLevelTagCount;//出过的标志怪数
	public int hadKilledMonsterCount;//上个标志怪后杀的怪数
	public List<MonsterInfo> monsterList;
	public List<ThingInfo> thingList;
	public List<MapBuffInfo> buffList;

	public MapBuffInfo GetBuff(int buffID)
	{
		for (int i = 0; i < buffList.Count; i++)
		{
			if (buffList[i].buffID == buffID)
			{
				return buffList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// 新玩家从第一关开始(玩家数据先Init,怪物从解锁的里随机)
	/// </summary>
	public void Init()
	{
		Level = 1;
		Percentage = 0;
		BossCanAttack = -1;
		hadBornedLevelTagCount = 0;
		hadKilledMonsterCount = 0;
		// Excel_Level must already be loaded. The level-1 model is handed to StaticFuns to build
		// the monster list.
		monsterList = StaticFuns.CreateRealLevelDataFromModel(Excel_Level.Instance.GetLevelModelByID(Level));
		// The point and the count 30 go to StaticFuns to lay out the starting coins.
		thingList = StaticFuns.CreateThingInfoFromPoint(new Vector3(0, 9, -5), 30);//台面上的金币
		buffList = new List<MapBuffInfo>();
		lastTime = 0;
	}
}
