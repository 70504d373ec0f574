/*
 * Loads limited-time gift rows, each holding a price, a major and minor type and an item
 * id-to-count map. Rows are found by id or by their type pair. GetNextSmallTypeData and
 * GetNextBigTypeData use those lookups to pick the offer that follows a given id.
 */
using System.Collections.Generic;
using System.Linq;

//限时大礼表
public class TimeLimitData
{
    public int id;//ID
    public int bigType;//大类型
    public int costDiamond;//价格
    public int smallType;//小类型
    public string des;//描述
    public Dictionary<int, int> itemDic = new Dictionary<int, int>();//物品和数量
}
public class Excel_TimeLimit : Excel_Base<Excel_TimeLimit>
{
    Dictionary<int, TimeLimitData> timeLimitDic = new Dictionary<int, TimeLimitData>();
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
            TimeLimitData data = new TimeLimitData();

            string[] colArr = ReadExcelRow(rowArr[i]);//列

            int iRow = 0;
            data.id = typeParser.intParse(colArr[iRow++], -1);
            data.bigType = typeParser.intParse(colArr[iRow++], -1);
            data.costDiamond = typeParser.intParse(colArr[iRow++], -1);
            data.smallType = typeParser.intParse(colArr[iRow++], -1);
            // Item ids and counts come from two columns as parallel arrays; GetIntArrFromStr
            // splits each one.
            int[] itemIds = StaticFuns.GetIntArrFromStr(colArr[iRow++]);
            int[] itemNums = StaticFuns.GetIntArrFromStr(colArr[iRow++]);
            for (int iIndex = 0; iIndex < itemIds.Length; iIndex++)
            {
                // Ids without a matching count are dropped; an id that repeats throws from
                // Dictionary.Add.
                if (itemNums.Length > iIndex)
                {
                    data.itemDic.Add(itemIds[iIndex], itemNums[iIndex]);
                }
            }
			if(Localization.language == "English")
			{
				// English rows have one extra column before the description, so it is skipped.
				iRow++;
			}
            data.des = colArr[iRow++];

            timeLimitDic.Add(data.id, data);
        }
    }
    public TimeLimitData GetTimeLimitDataByID(int id)
    {
        if (timeLimitDic.ContainsKey(id))
            return timeLimitDic[id];
        return null;
    }
    public TimeLimitData GetTimeLimitDataByType(int bigType, int smallType)
    {
        // Linear scan; if several rows share a type pair, the first one in key enumeration order
        // wins.
        List<int> currKeyList = timeLimitDic.Keys.ToList();
        for (int iKey = 0; iKey < currKeyList.Count; ++iKey)
        {
            if (timeLimitDic[currKeyList[iKey]].bigType == bigType && timeLimitDic[currKeyList[iKey]].smallType == smallType)
                return timeLimitDic[currKeyList[iKey]];
        }
        return null;
    }
    public TimeLimitData GetNextSmallTypeData(int id)
    {//小类型升级时重新刷新
        TimeLimitData currData = GetTimeLimitDataByID(id);
        if (currData != null)
        {
            // Example: a row at (3,2) moves to (3,3). If that is missing, it falls back to (2,1),
            // the first row of the previous major type.
            TimeLimitData resultData = GetTimeLimitDataByType(currData.bigType, currData.smallType + 1);
            if (resultData == null)
            {
                resultData = GetTimeLimitDataByType(currData.bigType - 1, 1);
            }
            return resultData;
        }
        return null;
    }

    public TimeLimitData GetNextBigTypeData(int id)
    {//大类型升级时重新刷新
        TimeLimitData currData = GetTimeLimitDataByID(id);
        if (currData != null)
        {
            // Example: a row at (3,2) tries (4,1) first. If that is missing, the next small-type
            // row is used only when its id is higher than the current id.
            TimeLimitData resultData = GetTimeLimitDataByType(currData.bigType + 1, 1);
            if (resultData != null) return resultData;
            TimeLimitData smallTypeData = GetNextSmallTypeData(id);
            if (smallTypeData != null && smallTypeData.id > id) return smallTypeData;
        }
        // With no better row the current row is returned, so the offer stays the same; an unknown
        // id gives null.
        return currData;
    }
}
