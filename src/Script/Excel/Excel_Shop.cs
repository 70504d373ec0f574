/*
 * Loads shop rows from a sheet into both an id dictionary and a list in file order. The list
 * serves GetShopListByType, the dictionary serves GetShopDataByID. Price and description each come
 * in two columns, and the language setting picks which one is read.
 */
using System.Collections.Generic;
using UnityEngine;

public class Excel_Shop : Excel_Base<Excel_Shop>
{
    Dictionary<int, ShopData> shopDic = new Dictionary<int, ShopData>();
    public List<ShopData> shopList = new List<ShopData>();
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
            ShopData data = new ShopData();

            string[] colArr = ReadExcelRow(rowArr[i]);//列

            // Column order: id, price pair, type, count, description pair, donate count, donate
            // tip.
            int iRow = 0;
            data.id = typeParser.intParse(colArr[iRow++], -1);
			if(Localization.language == "English")
			{
				// In English the first price column is skipped and the second is read; otherwise
				// the first is read and the second skipped. Both branches advance by two, so later
				// columns line up.
				iRow++;
            	data.price = typeParser.floatParse(colArr[iRow++], -1);
			}
			else
			{
				data.price = typeParser.floatParse(colArr[iRow++], -1);
				iRow++;
			}
            data.type = (ShopType)typeParser.intParse(colArr[iRow++], -1);
            data.count = typeParser.intParse(colArr[iRow++], -1);
			if(Localization.language == "English")
			{
				iRow++;
            	data.description = colArr[iRow++];
			}
			else
			{
				data.description = colArr[iRow++];
				iRow++;
			}
            data.donateCount = typeParser.intParse(colArr[iRow++], -1);
            data.donateTip = colArr[iRow++];

            // A repeated id throws here, leaving the row out of both collections.
            shopDic.Add(data.id, data);
            shopList.Add(data);
        }
    }

    /// <summary>
    /// Builds a new list on each call, in file order; it is empty if no row has that type.
    /// </summary>
    public List<ShopData> GetShopListByType(ShopType _shopType = ShopType.Diamond)
    {
        List<ShopData> theDataList = new List<ShopData>();
        for (int i = 0; i < shopList.Count; ++i)
        {
            if (shopList[i].type == _shopType)
                theDataList.Add(shopList[i]);
        }

        return theDataList;
    }

    public ShopData GetShopDataByID(int id)
    {

        if (shopDic.ContainsKey(id))
            return shopDic[id];

        return null;
    }
}
