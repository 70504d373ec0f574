/*
 * Menu that opens the ranking screen in chapter, level or gold mode. On start, it asks Util_SDK to
 * send rank data and to fetch the pay ranking.
 */
using UnityEngine;

public class UI_SelectRank : UI_Base 
{
	public GameObject btnClose;
	
	public GameObject chapterBtn;
	
	public GameObject levelBtn;
	
	public GameObject goldBtn;
	
	// Use this for initialization
	void Start () 
	{
		UI_Event.Reg_Btn(btnClose, this, "OnCloseMyUI");
		UI_Event.Reg_Btn(chapterBtn, this, "OpenChapterRank");
		UI_Event.Reg_Btn(levelBtn, this, "OpenLevelRank");
		UI_Event.Reg_Btn(goldBtn, this, "OpenGoldRank");

		// 查看所有好友历史通关记录
		if (Util_SDK.Instance != null)
		{
			Util_SDK.Instance.SendAllMyRankData ();
			Util_SDK.Instance.GetPayRank();
		}
	}
	
	// 打开通关排行榜
	void OpenChapterRank()
	{
		// Set before CreateUI because UI_Rank reads rankType in Start. Every button opens the
		// world variant.
		UI_Rank.rankType = RankType.WorldStageRank;
        Factory_UI.CreateUI(ENUM_UI.Rank, null);
	}
	
	// 打开等级排行榜
	void OpenLevelRank()
	{
		UI_Rank.rankType = RankType.WorldLvRan;
        Factory_UI.CreateUI(ENUM_UI.Rank, null);
	}
	
	// 打开财富排行榜
	void OpenGoldRank()
	{
		UI_Rank.rankType = RankType.WorldGoldRank;
        Factory_UI.CreateUI(ENUM_UI.Rank, null);
	}
	
	void OnCloseMyUI()
	{
		// After closing, starts the community guide if that guide is unfinished and the community
		// button is visible.
		OnCloseUI();
		
		// 微游戏guide
		if (GuideMgr.Instance != null//打开社区
			 && !GuideMgr.Instance.isGuideFinish("Guide_Shequ") && UI_Gold.Instance.btnCom.activeSelf)
		{
			GuideMgr.Instance.ShequGuide ();
		}
	}
}
