/*
 * Gift-pack panel selling two offers. The first is a one-time limited pack, the first shop entry
 * of type LiBao, bought through the SDK or, when payment is off, for newLibaoCostDiamond diamonds.
 * The second is a timed pack read from the TimeLimit table and paid in diamonds. Start fetches a
 * network time once; RefreshLastTime then advances that copy one second per tick, counts down to
 * the avatar's NextRefreshTimeLimit and, on reaching it, swaps to the next timed entry. Buy
 * buttons route through Exchange by object name, and confirm dialogs call SureExchange or
 * SureExchangeTimeLimit by name.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class UI_liBao : UI_Base 
{
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public GameObject btnClose;
	/// <summary>
	/// 购买按钮
	/// </summary>
	public GameObject btnBuy1;
	/// <summary>
	/// 购买按钮
	/// </summary>
	public GameObject btnBuy1_m;

    /// <summary>
    /// 新加限购礼包
    /// </summary>
    public UILabel newTips;
	/// <summary>
	/// 购买按钮
	/// </summary>
	public GameObject btnBuy2;
	/// <summary>
	/// 20元限购礼包文字
	/// </summary>
	public UILabel newTitle;

	/// <summary>
	/// 限时限购UI根节点，包括剩余时间
	/// </summary>
	public GameObject timeLimitRoot;
	/// <summary>
	/// 限时购物表
	/// </summary>
	public UITable timeLimitTable;
	/// <summary>
	/// 限购剩余时间
	/// </summary>
	public UILabel lastTimeLb;
	/// <summary>
	/// 限时礼包描述
	/// </summary>
	public UILabel desLb;
	/// <summary>
	/// 限时礼包价格
	/// </summary>
	public UILabel costLb;
	/// <summary>
	/// 限时礼包物品
	/// </summary>
	public GameObject[] itemObjs;

    /// <summary>
    /// 新增限时礼包
    /// </summary>
    public GameObject newPanel;
    /// <summary>
    /// 新加限购用到的表
    /// </summary>
    public UITable table;

	//新礼包为了兼容老玩家数据所以新加钻石控制代码
	private int newLibaoCostDiamond = 30;

	/// <summary>
	/// First LiBao shop entry, set in Start; static so that static GetedXianGou can read it, and
	/// GetedXianGou does nothing while it is still null.
	/// </summary>
	private static ShopData sd = null;
    public static UI_liBao Instance
	{
		get
		{
			return instance;
		}
	}

	private static UI_liBao instance;

    /// <summary>
    /// 限时礼包数据
    /// </summary>
    private TimeLimitData timeLimitData;
    /// <summary>
    /// 网络时间
    /// </summary>
    private DateTime startNetTime;

    void Awake()
    {
        // Instance points at the live panel and OnDestroy clears it, so static callers refresh the
        // view only while the panel exists.
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

	// Use this for initialization
	void Start () 
	{
		UI_Event.Reg_Btn(btnClose,this,"OnCloseUI");
		UI_Event.Reg_Btn(btnBuy1,this,"Exchange");
		UI_Event.Reg_Btn(btnBuy2,this,"Exchange");
        UI_Event.Reg_Btn(btnBuy1_m, this, "Exchange");

        // Fetched once; the countdown later advances this value locally instead of asking the
        // network again.
        startNetTime = StaticFuns.GetNetWorkTime();

		// Indexing [0] requires the LiBao list to hold at least one entry.
		sd = Excel_Base<Excel_Shop>.Instance.GetShopListByType (ShopType.LiBao)[0];
        //时间限购
        timeLimitData = Excel_Base<Excel_TimeLimit>.Instance.GetTimeLimitDataByID(AGameClient.Instance.myAvatar.CurTimeLimitId);
        // When the saved id is not found in the table, the avatar is reset to id 2000 and that
        // entry is looked up instead.
        if (timeLimitData == null)
        {
            AGameClient.Instance.myAvatar.CurTimeLimitId = 2000;
            timeLimitData = Excel_Base<Excel_TimeLimit>.Instance.GetTimeLimitDataByID(AGameClient.Instance.myAvatar.CurTimeLimitId);
        }
        UpdateNewTimeLimteData();

		if(AGameClient.Instance.myAvatar.hadPayedPdList.Contains(sd.id) || !ParamDefs.CanShowPay)
		{
			newPanel.SetActive(false);
		}
		else
		{
			newPanel.SetActive(true);
		}
        table.Reposition();
	}

    /// <summary>
    /// 判断网络是否OK
    /// </summary>
    /// <returns></returns>
    bool IsNetOk()
    {
        // A network time in the year 1970 is treated as a failed fetch, which turns off the
        // countdown and the timed purchase.
        if (startNetTime.Year == 1970)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 刷新限时礼包数据(每次计划下一个清零时间)
    /// </summary>
    void UpdateNewTimeLimteData()
    {
        //如果没有下次清零时间，获得了新的数据
        if (AGameClient.Instance.myAvatar.NextRefreshTimeLimit == -1 ||
            startNetTime.Ticks >= AGameClient.Instance.myAvatar.NextRefreshTimeLimit)
        {
            // Runs when no refresh time is stored (-1) or the stored tick count has passed. The
            // next refresh is one day after now minus the offset from
            // ApiDateTime.SecondsFromToday; for example, at 15:00 an offset of 54000 seconds gives
            // the following midnight.
            double nextTimeOffset = ApiDateTime.SecondsFromToday(startNetTime);
            AGameClient.Instance.myAvatar.NextRefreshTimeLimit = startNetTime.AddDays(1).AddSeconds(-nextTimeOffset).Ticks;
        }
        // Saves the shown entry's id on the avatar, which Start reads back to pick the entry.
        AGameClient.Instance.myAvatar.CurTimeLimitId = timeLimitData.id;
        RefreshTimeLimiteView();
    }

    /// <summary>
    /// 刷新限时礼包界面
    /// </summary>
    void RefreshTimeLimiteView()
    {
        if (timeLimitData == null)
        {
            timeLimitRoot.SetActive(false);
        }
        else
        {
            timeLimitRoot.SetActive(true);
            desLb.text = timeLimitData.des;
            if (!IsNetOk())
            {
                lastTimeLb.text = Localization.Get("NetError");
            }
            // Cancelling first keeps a single one-second timer. Without it, each refresh,
            // including the one triggered from inside RefreshLastTime, would add another timer,
            // and the local clock would advance several seconds per real second.
            CancelInvoke("RefreshLastTime");
            if (IsNetOk())
            {
                InvokeRepeating("RefreshLastTime", 0, 1f);
            }
            costLb.text = timeLimitData.costDiamond.ToString();
            // Slot i shows the i-th key of itemDic with its amount: key 1 shows the plain amount
            // and keys 2 to 5 use an "x" prefix. Slots beyond the key count are hidden, and a key
            // outside 1 to 5 leaves its slot active and unchanged.
            List<int> itemidList = timeLimitData.itemDic.Keys.ToList<int>();
            for (int i = 0; i < itemObjs.Length; i++)
            {
                if (i < itemidList.Count)
                {
                    itemObjs[i].SetActive(true);
                    switch (itemidList[i])
                    {
                        case 1:
                            itemObjs[i].GetComponent<UISprite>().spriteName = "icon_gold";
                            itemObjs[i].GetComponentInChildren<UILabel>().text = timeLimitData.itemDic[itemidList[i]].ToString();
                            break;
                        case 2:
                            itemObjs[i].GetComponent<UISprite>().spriteName = "icon_zhendong";
                            itemObjs[i].GetComponentInChildren<UILabel>().text = "x" + timeLimitData.itemDic[itemidList[i]];
                            break;
                        case 3:
                            itemObjs[i].GetComponent<UISprite>().spriteName = "icon_tuiban";
                            itemObjs[i].GetComponentInChildren<UILabel>().text = "x" + timeLimitData.itemDic[itemidList[i]];
                            break;
                        case 4:
                            itemObjs[i].GetComponent<UISprite>().spriteName = "icon_wall";
                            itemObjs[i].GetComponentInChildren<UILabel>().text = "x" + timeLimitData.itemDic[itemidList[i]];
                            break;
                        case 5:
                            itemObjs[i].GetComponent<UISprite>().spriteName = "icon_pick";
                            itemObjs[i].GetComponentInChildren<UILabel>().text = "x" + timeLimitData.itemDic[itemidList[i]];
                            break;
                    }
                }
                else
                {
                    itemObjs[i].SetActive(false);
                }
            }
            timeLimitTable.Reposition();
        }
    }
    /// <summary>
    /// 刷新限时礼包界面的时间
    /// </summary>
    void RefreshLastTime()
    {
        //每次减少本地的时间
        startNetTime = startNetTime.AddSeconds(1);
        // NextRefreshTimeLimit is stored as ticks. Hours include whole days, so a span of 1 day
        // 2:05:07 shows 26, 05 and 07.
        DateTime refreshT = new DateTime(AGameClient.Instance.myAvatar.NextRefreshTimeLimit);
        TimeSpan span = refreshT - startNetTime;
        lastTimeLb.text = string.Format(Localization.Get("lastTimeTip"), span.Days * 24 + span.Hours, span.Minutes.ToString("D2"), span.Seconds.ToString("D2"));
        // Once the span reaches zero or below, the next entry of the same small type replaces the
        // current one, a new refresh time is scheduled, and any open UI_Tishi dialog is closed.
        if (span.TotalMinutes <= 0)
        {
            //如果到达零点，刷新数据和界面
            timeLimitData = Excel_Base<Excel_TimeLimit>.Instance.GetNextSmallTypeData(timeLimitData.id);
            UpdateNewTimeLimteData();
            //关闭钻石购买提示界面
            if (UI_Tishi.Instance != null)
                UI_Tishi.Instance.OnCloseUI();
        }
    }

	void Exchange(GameObject obj)
	{
		// The clicked button's name is parsed as the offer id, or -1 if it is not numeric; 6
		// selects the limited pack, 7 the timed pack, and any other value does nothing.
		int keyID = typeParser.intParse (obj.name, -1);
		switch (keyID) 
		{
            //新限购礼包
		case 6:
			ShopData sd = Excel_Base<Excel_Shop>.Instance.GetShopListByType (ShopType.LiBao)[0];
			// With payment enabled, the pack is bought through the SDK, once per product id;
			// otherwise it costs newLibaoCostDiamond diamonds after a confirm dialog.
			if(ParamDefs.CanShowPay)
			{
				if (AGameClient.Instance.myAvatar.hadPayedPdList.Contains (sd.id)) 
				{
					//已经购买过
					StaticFuns.CreateTip (Localization.Get ("taocanTip"), null, null);
				} 
				else 
				{
					//调用SDK购买
					Util_SDK.SDKBuy (sd.price, sd.description, sd.id.ToString ());
				}			
			}
			else
			{
				//老玩家可能需要钻石购买,最初的礼包其实不需要钻石
				if (AGameClient.Instance.myAvatar.Diamond < newLibaoCostDiamond) 
				{
					//弹转换提示
					if(ParamDefs.CanShowPay)
					{
                        UI_Shop.defaultIndex = 0;
                        Factory_UI.CreateUI(ENUM_UI.Shop, null);
					}
					else
					{
						StaticFuns.CreateTip(Localization.Get("NoEnounghDiamond"),null,null);
					}			
					return;
				}
				if (AGameClient.Instance.myAvatar.hadPayedPdList.Contains (sd.id)) 
				{
					//已经购买过
					StaticFuns.CreateTip (Localization.Get ("taocanTip"), null, null);
				} 
				else 
				{
					//钻石购买此套餐
					StaticFuns.CreateTwoTip(string.Format(Localization.Get("ExChangeTip"),newLibaoCostDiamond,1,newTitle.text),this,"SureExchange",Localization.Get("Cancel"),Localization.Get("OK"),false,null);
				}
			}
			break;
        //限时礼包
        case 7:
            //判断是否网络时间是否OK
            if (!IsNetOk())
            {
                StaticFuns.CreateTip(Localization.Get("NetTimeTipTxt"), null, null);
                return;
            }
            //检查金额
            if (AGameClient.Instance.myAvatar.Diamond < timeLimitData.costDiamond) 
			{
				//弹转换提示
                if (ParamDefs.CanShowPay)
                {
                    UI_Shop.defaultIndex = 0;
                    Factory_UI.CreateUI(ENUM_UI.Shop, null);
                }
                else
                {
                    StaticFuns.CreateTip(Localization.Get("NoEnounghDiamond"), null, null);
                }			
				return;
			}
            // Only reached with a valid network time and enough diamonds; the dialog's OK button
            // calls SureExchangeTimeLimit.
            StaticFuns.CreateTwoTip(string.Format(Localization.Get("ExChangeTip"), timeLimitData.costDiamond, 1, timeLimitData.des), this, "SureExchangeTimeLimit", Localization.Get("Cancel"), Localization.Get("OK"), false, null);
            break;
		}
	}

    void SureExchange()
	{
		// The balance is checked again at confirm time because it can change while the dialog is
		// open; a short balance opens the shop instead.
		if (AGameClient.Instance.myAvatar.Diamond < newLibaoCostDiamond) 
		{
			//弹转换提示
            UI_Shop shop = (UI_Shop)Factory_UI.CreateUI(ENUM_UI.Shop, null);
            if (shop != null)
            {
                shop.SetDefaultIndex(0);
            }
			return;
		}
		// Diamonds are deducted before GetedXianGou grants the items and records the purchase.
		AClientApis.AddDiamond (-newLibaoCostDiamond);
		GetedXianGou ();
		TalkingDataMgr.BuyProduct (newTitle.text,1, newLibaoCostDiamond);

	}
    void RefreshXianGouPanel()
	{
		btnBuy1.GetComponent<UIWidget>().alpha = 0.5f;
        newTips.text = Localization.Get("hadBuyed");
	}
		
	/// <summary>
	/// 购买后开发
	/// </summary>
	public static void GetedXianGou()
	{
		if (sd == null) {
			return;
		}
		// Grants a fixed bundle and records the product id only once, so repeated calls add the
		// items again but never duplicate the id in hadPayedPdList.
		StaticFuns.AddItemById (1,1000,false);
		StaticFuns.AddItemById (3,4,true);
		StaticFuns.AddItemById (4,4,true);
		StaticFuns.CreateTip (Localization.Get ("ExChangeOk"),null,null);
		if (!AGameClient.Instance.myAvatar.hadPayedPdList.Contains (sd.id)) 
		{
			AGameClient.Instance.myAvatar.hadPayedPdList.Add (sd.id);
		}
		// Greys out the first buy button only when a panel is currently open.
		if (Instance != null) 
		{
			Instance.RefreshXianGouPanel();
		}
	}
    /// <summary>
    /// 时间限购
    /// </summary>
    void SureExchangeTimeLimit()
    {
        if (AGameClient.Instance.myAvatar.Diamond < timeLimitData.costDiamond)
        {
            //弹转换提示
            UI_Shop shop = (UI_Shop)Factory_UI.CreateUI(ENUM_UI.Shop, null);
            if (shop != null)
            {
                shop.SetDefaultIndex(0);
            }
            return;
        }
        // Grants every item in itemDic, deducts the cost, then moves to the next entry by big type
        // and reschedules the refresh time.
        List<int> itemidList = timeLimitData.itemDic.Keys.ToList<int>();
        for (int i = 0; i < itemidList.Count; i++)
        {
            StaticFuns.AddItemById(itemidList[i], timeLimitData.itemDic[itemidList[i]], false);
        }
        AClientApis.AddDiamond(-timeLimitData.costDiamond);
        TalkingDataMgr.BuyProduct(desLb.text, 1, timeLimitData.costDiamond);
        timeLimitData = Excel_Base<Excel_TimeLimit>.Instance.GetNextBigTypeData(timeLimitData.id);
        UpdateNewTimeLimteData();
        StaticFuns.CreateTip(string.Format("{0}{1}",Localization.Get("ExChangeOk"),Localization.Get("LimitRefreshed")), null, null);
    }
}
