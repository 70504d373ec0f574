/*
 * Parses the seven-day login reward sheet into rows keyed by day, for lookup with
 * GetSevenDataByDay.
 */
using UnityEngine;
using System.Collections.Generic;

//七天登录礼包表;
public class Excel_SevenReward : Excel_Base<Excel_SevenReward>
{
	Dictionary<int,SevenRewardData> SevenDic = new Dictionary<int,SevenRewardData>();

    public override void LoadData(string fileTxt)
    {
        string itemstr = ResourcesFactory.Instance.GetExcelResouce(fileTxt);

        string[] rowArr = ReadExcelLine(itemstr);//行

        // Row 0 is the header, so a sheet with one row or less holds no data.
        if (rowArr.Length <= 1)
        {
            return;
        }

        for (int i = 1; i < rowArr.Length; i++)
        {
			SevenRewardData data = new  SevenRewardData();

            string[] colArr = ReadExcelRow(rowArr[i]);//列

            int iRow = 0;                    
            // Columns are read in the order day, item id, item count; a field that fails to parse
            // becomes -1.
            data.day = typeParser.intParse(colArr[iRow++],-1);//序列号
			data.itemId = typeParser.intParse(colArr[iRow++],-1);
			data.itemNum = typeParser.intParse(colArr[iRow++],-1);
            // A repeated day throws from Dictionary.Add and stops loading the remaining rows.
            SevenDic.Add(data.day , data);
        }
    }

    public SevenRewardData GetSevenDataByDay(int day)
    {
        if (SevenDic.ContainsKey(day))
			return SevenDic[day];
		
		// Days with no row give null, which callers must handle.
		return null;
    }
	
}
