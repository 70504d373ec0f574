/*
 * Loads the level table into LevelModel entries keyed by levelId. A BossLevel or a NormalLevel is
 * chosen by whether the second column is 1. Both kinds read id, boss flag, base blood, time limit,
 * a monster list and a skill list. Boss rows then need three more columns: start positions, reward
 * ids and reward counts. Callers such as MapComponent.Init fetch levels with GetLevelModelByID,
 * which returns null for unknown ids. The table must be loaded before any lookup, or every id
 * misses.
 */
using System.Collections.Generic;

//关卡表的一行,单数关为普通关(NormalLevel),双数关为Boss关(BossLevel)
public class LevelModel
{
    public int levelId;//关卡ID
    public bool isBossLevel;//是否Boss关
    public int baseBlood;//怪物基础血量
    public int limitTime;//限时(秒),Boss关才有
}

//普通关:依次出现的精英怪和它们的技能
public class NormalLevel : LevelModel
{
    public List<int> monsterList = new List<int>();
    public List<int> monsterSkillList = new List<int>();
}

//Boss关:开场的怪物,位置和技能,以及通关奖励
public class BossLevel : LevelModel
{
    public List<int> initMonsterL = new List<int>();
    public List<int> initPosL = new List<int>();
    public List<int> levelMonsterSkill = new List<int>();
    public Dictionary<int, int> bossLevelReward = new Dictionary<int, int>();//物品ID和数量
}

//关卡表
public class Excel_Level : Excel_Base<Excel_Level>
{
    Dictionary<int, LevelModel> levelDic = new Dictionary<int, LevelModel>();

    public override void LoadData(string fileTxt)
    {
        string itemstr = ResourcesFactory.Instance.GetExcelResouce(fileTxt);

        string[] rowArr = ReadExcelLine(itemstr);//行

        if (rowArr.Length <= 1)
        {
            return;
        }

        for (int i = 1; i < rowArr.Length; i++)
        {
            string[] colArr = ReadExcelRow(rowArr[i]);//列

            int iRow = 0;
            int levelId = typeParser.intParse(colArr[iRow++], -1);
            // Only the value 1 marks a boss. A value of 0, any other number, or the unparsable
            // default 0 builds a NormalLevel.
            bool isBoss = typeParser.intParse(colArr[iRow++], 0) == 1;
            LevelModel data = null;
            if (isBoss)
            {
                data = new BossLevel();
            }
            else
            {
                data = new NormalLevel();
            }
            data.levelId = levelId;
            data.isBossLevel = isBoss;
            // The defaults 1 and 0 are passed for base blood and time limit.
            data.baseBlood = typeParser.intParse(colArr[iRow++], 1);
            data.limitTime = typeParser.intParse(colArr[iRow++], 0);
            // The fifth and sixth columns are read before the branch; the branch decides which
            // lists they fill.
            List<int> monsters = new List<int>(StaticFuns.GetIntArrFromStr(colArr[iRow++]));
            List<int> skills = new List<int>(StaticFuns.GetIntArrFromStr(colArr[iRow++]));
            if (isBoss)
            {
                BossLevel bossLevel = (BossLevel)data;
                bossLevel.initMonsterL = monsters;
                bossLevel.levelMonsterSkill = skills;
                // Boss rows need columns seven to nine; a shorter row throws
                // IndexOutOfRangeException here.
                bossLevel.initPosL = new List<int>(StaticFuns.GetIntArrFromStr(colArr[iRow++]));
                int[] rewardIds = StaticFuns.GetIntArrFromStr(colArr[iRow++]);
                int[] rewardNums = StaticFuns.GetIntArrFromStr(colArr[iRow++]);
                // Pairs ids and counts only up to the shorter array: ids 5, 6, 7 with counts 10,
                // 20 give two rewards.
                for (int iIndex = 0; iIndex < rewardIds.Length && iIndex < rewardNums.Length; iIndex++)
                {
                    // A repeated reward id within one row throws from Dictionary.Add.
                    bossLevel.bossLevelReward.Add(rewardIds[iIndex], rewardNums[iIndex]);
                }
            }
            else
            {
                ((NormalLevel)data).monsterList = monsters;
                ((NormalLevel)data).monsterSkillList = skills;
            }

            // A duplicate levelId throws and stops the rest of the load, so later rows are never
            // added.
            levelDic.Add(data.levelId, data);
        }
    }

    public LevelModel GetLevelModelByID(int id)
    {
        if (levelDic.ContainsKey(id))
            return levelDic[id];

        return null;
    }
}
