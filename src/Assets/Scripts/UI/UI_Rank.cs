/*
 * Ranking screen with a world list and a personal list, each shown in a looping scroll view. The
 * ranking type comes from the static rankType, which the caller sets before the screen is created.
 * The world and mine buttons switch that type between paired values and request new data from
 * Util_SDK. The list setters redraw the matching view, and the item-change delegates refill rows
 * by index from those lists. Stage rankings also run a once-per-second countdown to the next
 * award.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UI_Rank : UI_Base 
{
	public LoopScrollView_ZX m_worldScrollView;
	
	public LoopScrollView_ZX m_MySelfScrollView;
	
	public GameObject worldRank;
	
	public GameObject myRank;
	
	public GameObject LoginBtn;
	
	public GameObject MySelfPanel;
	
	public GameObject closeBtn;
	
	public UILabel titleLb;
	
	public UILabel awardTipLb;
	
    /// <summary>
    /// Shared with UI_Item, which reads it when each row wakes to decide whether award values show.
    /// </summary>
    public static RankType rankType = RankType.WorldStageRank;

    public static int myRankIndex = 0;

    System.Collections.ArrayList worldContentList;

    System.DateTime nextTime;

    /// <summary>
    /// Assigning a new list redraws the world scroll view immediately.
    /// </summary>
    public System.Collections.ArrayList WorldContentList
    {
        set
        {
            worldContentList = value;
            RefreshWorldContentList();
        }
        get
        {
            return worldContentList;
        }
    }

    System.Collections.ArrayList myselfContentList;

    public System.Collections.ArrayList MyselfContentList
    {
        set
        {
            myselfContentList = value;
            RefreshMyContentList();
        }
        get
        {
            return myselfContentList;
        }
    }

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Instance is null whenever no ranking screen
	/// exists.
	/// </summary>
	static UI_Rank m_Instance = null;

	public static UI_Rank Instance
	{
		get
		{
			return m_Instance;
		}
	}

	void Awake()
	{
		m_Instance = this;
	}

	void OnDestroy()
	{ 
		// Stops the RefreshLastTime countdown started in Start.
		CancelInvoke();
		m_Instance = null;
		StaticFuns.GCOperation();
	}
	
	void Start () {
		if (Util_SDK.shouldShowSNS && KTAccountManager.IsLoggedIn () == false)
		{
			if (Util_SDK.Instance != null)
			{
				Util_SDK.Instance.ShowLoginView ();
			}
		}
		
        UI_Gold.Instance.mUIFx.SetActive(false);
        UI_Event.Reg_Btn(LoginBtn, Util_SDK.Instance, "ShowLoginView");
        UI_Event.Reg_Btn(worldRank, this, "ShowWorldRank");
        UI_Event.Reg_Btn(myRank, this, "ShowMyRank");
        UI_Event.Reg_Btn(closeBtn, this, "MyOnCloseUI");
		awardTipLb.gameObject.SetActive(false);
		switch (rankType)
		{
			case RankType.WorldStageRank:
			case RankType.MyStageRank:
			titleLb.text = Localization.Get ("ChapterRank");
			awardTipLb.gameObject.SetActive(true);
			DateTime nowTime = DateTime.Now; 
			int weekday = (int)nowTime.DayOfWeek;
			double elapsedSec = ApiDateTime.SecondsFromToday(nowTime);
			// DayOfWeek counts Sunday as 0, so on Wednesday 4 days are added and on Sunday 7 are
			// added. The seconds from ApiDateTime.SecondsFromToday are then taken off.
			nextTime = nowTime.AddDays(7 - weekday).AddSeconds(- elapsedSec);
			// Runs RefreshLastTime at once and then every second.
			InvokeRepeating("RefreshLastTime", 0, 1);
			break;
			
			case RankType.WorldLvRan:
			case RankType.MyLvRank:
			titleLb.text = Localization.Get ("LevelRank");
			break;
			
			case RankType.WorldGoldRank:
			case RankType.MyGoldRank:
			titleLb.text = Localization.Get ("GoldRank");
			
			break;
		}
		
		
		//  首先初始化一边scrollview
		m_MySelfScrollView.Init (true);
		// Both views are set up before any data request, because the list setters and item
		// callbacks use them.
		m_MySelfScrollView.SetDelegate(this.OnMyselfItemChange, null);
		
		m_worldScrollView.Init (true);
		m_worldScrollView.SetDelegate(this.OnWorldItemChange, null);
		
		RefreshLoginState();
	  
		Util_SDK.Instance.GetWorldRank();
	}
	
	void MyOnCloseUI()
	{
		OnCloseUI();
        UI_Gold.Instance.mUIFx.SetActive(true);
	}
	
	void RefreshLastTime()
	{
		TimeSpan time = nextTime - DateTime.Now;
        awardTipLb.text = string.Format (Localization.Get("nextWardTimeTip"), time.Days, time.Hours, time.Minutes, time.Seconds);
	}
	
	
	void ShowWorldRank()
	{
        // Maps whichever "my" type is active to its world pair; world types are left unchanged. At
        // most one of these checks can match.
        if (rankType == RankType.MyGoldRank)
        {
            rankType = RankType.WorldGoldRank;
        }
        if (rankType == RankType.MyLvRank)
        {
            rankType = RankType.WorldLvRan;
        }
        if (rankType == RankType.MyStageRank)
        {
            rankType = RankType.WorldStageRank;
        }
        Util_SDK.Instance.GetWorldRank();
	}

	void ShowMyRank()
	{
        if (rankType == RankType.WorldGoldRank)
        {
            rankType = RankType.MyGoldRank;
        }
        if (rankType == RankType.WorldLvRan)
        {
            rankType = RankType.MyLvRank;
        }
        if (rankType == RankType.WorldStageRank)
        {
            rankType = RankType.MyStageRank;
        }
        Util_SDK.Instance.GetMyRank();
	}

    public void RefreshLoginState()
    {
		
		if (Util_SDK.shouldShowSNS && KTAccountManager.IsLoggedIn())
        {
            LoginBtn.SetActive(false);
            MySelfPanel.SetActive(true);
        }
        else
        {
            LoginBtn.SetActive(true);
            MySelfPanel.SetActive(false);
        }
    }

    void RefreshWorldContentList()
    {
		// An empty list still gets one row. The early return below then leaves that row without
		// data.
		m_worldScrollView.UpdateListItem(worldContentList.Count > 0 ? worldContentList.Count : 1);
		
		if (worldContentList.Count == 0) return;

		List<UIWidget> listWidget = m_worldScrollView.GetItemList ();
		// Fills rows the view has created, up to the list length. Other rows are left to the
		// item-change delegate set in Start.
		for (int i = 0; i < listWidget.Count; i++)
        {
            if (i >= worldContentList.Count)
            {
                break;
            }
            KTUser user = (KTUser)worldContentList[i];
            listWidget[i].GetComponent<UI_Item>().RefreshWithData(user);
        }
    }

    void RefreshMyContentList()
    {
		// Works the same way as the world redraw, for the personal list.
		m_MySelfScrollView.UpdateListItem(myselfContentList.Count > 0 ? myselfContentList.Count : 1);
		
		if (myselfContentList.Count == 0) return;

		List<UIWidget> listWidget = m_MySelfScrollView.GetItemList ();
		for (int i = 0; i < listWidget.Count; i++)
        {
            if (i >= myselfContentList.Count)
            {
                break;
            }
            KTUser user = (KTUser)myselfContentList[i];
            listWidget[i].GetComponent<UI_Item>().RefreshWithData(user);
        }
    }

	void OnWorldItemChange(GameObject go)
	{
		// The row's GameObject name is its index into the world list.
		int index = typeParser.intParse (go.name, -1);
		go.GetComponent<UI_Item>().RefreshWithData((KTUser)worldContentList[index]);
	}

	void OnMyselfItemChange(GameObject go)
	{
		int index = typeParser.intParse (go.name, -1);
		go.GetComponent<UI_Item>().RefreshWithData((KTUser)myselfContentList[index]);
	}

}
