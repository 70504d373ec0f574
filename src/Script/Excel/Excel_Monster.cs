/*
 * Builds MonsterModel rows from the monster table and keeps them keyed by Id, and GetMonsterById
 * returns null for an unknown id. LoadData gets the table text from ResourcesFactory and splits it
 * into rows and columns with the base-class readers. It skips the first row, so a table with only
 * that row adds nothing, and it reads each later row's columns in a fixed order, using a default
 * wherever a number does not parse.
 */
using System.Collections.Generic;
using UnityEngine;

//怪物表的一行
public class MonsterModel
{
    public int Id;//怪物ID,100以上为精英怪和Boss,1000为宝箱怪
    public string prefabName;//预设名
    public float hpParam;//血量系数,乘以关卡的baseBlood
    public float mScale;//缩放
    public float talkOffset;//说话框高度
    public string birthTalk;//出生说的话,多句用|分隔
    public string angryTalk;
    public string beatTalk;
    public string confuseTalk;
    public string laughTalk;
}

//怪物表
public class Excel_Monster : Excel_Base<Excel_Monster>
{
    Dictionary<int, MonsterModel> monsterDic = new Dictionary<int, MonsterModel>();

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
            MonsterModel data = new MonsterModel();

            string[] colArr = ReadExcelRow(rowArr[i]);//列

            int iRow = 0;
            // An Id that does not parse becomes -1, and Dictionary.Add throws on any Id already
            // loaded, including a second -1.
            data.Id = typeParser.intParse(colArr[iRow++], -1);
            data.prefabName = colArr[iRow++];
            data.hpParam = typeParser.floatParse(colArr[iRow++], 1);
            data.mScale = typeParser.floatParse(colArr[iRow++], 1);
            data.talkOffset = typeParser.floatParse(colArr[iRow++], 0);
            if (Localization.language == "English")
            {
                // After talkOffset, at index 4, the reader moves from index 5 to index 10, so in
                // English the five talk strings come from columns 10 to 14 instead of 5 to 9.
                iRow += 5;
            }
            data.birthTalk = colArr[iRow++];
            data.angryTalk = colArr[iRow++];
            data.beatTalk = colArr[iRow++];
            data.confuseTalk = colArr[iRow++];
            data.laughTalk = colArr[iRow++];

            monsterDic.Add(data.Id, data);
        }
    }

    public MonsterModel GetMonsterById(int id)
    {
        if (monsterDic.ContainsKey(id))
            return monsterDic[id];

        return null;
    }
}
