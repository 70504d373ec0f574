/*
 * Parses the hero level table into a dictionary keyed by level. Each row after the header gives
 * level, experience and attack, in that order. GetHeroDataByLevel returns null for a level that
 * has no row.
 */
using System.Collections.Generic;

//英雄等级表的一行
public class HeroData
{
    public int level;//等级
    public int heroExp;//升到下一级需要的经验
    public int heroAtt;//攻击力
}

//英雄等级表
public class Excel_Hero : Excel_Base<Excel_Hero>
{
    Dictionary<int, HeroData> heroDic = new Dictionary<int, HeroData>();

    public override void LoadData(string fileTxt)
    {
        string itemstr = ResourcesFactory.Instance.GetExcelResouce(fileTxt);

        string[] rowArr = ReadExcelLine(itemstr);//行

        // A missing table, or one with only the header, yields no entries.
        if (rowArr.Length <= 1)
        {
            return;
        }

        for (int i = 1; i < rowArr.Length; i++)
        {
            HeroData data = new HeroData();

            string[] colArr = ReadExcelRow(rowArr[i]);//列

            int iRow = 0;
            // -1 is the default passed to intParse for all three columns.
            data.level = typeParser.intParse(colArr[iRow++], -1);
            data.heroExp = typeParser.intParse(colArr[iRow++], -1);
            data.heroAtt = typeParser.intParse(colArr[iRow++], -1);

            // Dictionary.Add throws on a repeated level, which stops loading the remaining rows.
            heroDic.Add(data.level, data);
        }
    }

    public HeroData GetHeroDataByLevel(int level)
    {
        if (heroDic.ContainsKey(level))
            return heroDic[level];

        return null;
    }
}
