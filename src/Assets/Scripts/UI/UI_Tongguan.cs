/*
 * Stage-clear popup that shows the boss reward for the map level and the level-up reward, and
 * turns on a highlight effect during the exp guide or on a chapter 1 boss level. Closing ends a
 * running exp guide and, on chapter 1 boss levels, may start the boss tip guide.
 */
using UnityEngine;

public class UI_Tongguan : UI_Base 
{
    public UILabel lbReward;
    public GameObject btnClose;
	public UILabel lbLevelReward;
	public GameGuideBtnEffect uieff;
    void Start()
    {
        UI_Event.Reg_Btn(btnClose, this, "OnMyColseUI");
        lbReward.text = StaticFuns.GetBossRewardTxtByLevel(AGameClient.Instance.mapComponent.Level);
		lbLevelReward.text = StaticFuns.GetLevelUpRewardTxt(AGameClient.Instance.myAvatar.Level);
		if(UI_Gold.Instance != null && UI_Gold.Instance.isExpGuideing)
		{
			uieff.width = 340;
			uieff.higth = 80;
			uieff.speed = 260;
			uieff.mInitPosX = -190;
	        uieff.mInitPosY = 225;
			uieff.gameObject.SetActive(true);
			lbLevelReward.text = Localization.Get("VibrateCoin");
		
		}
		// Checked after the exp guide block, so when both cases apply, these size and position
		// values win.
		if(AClientApis.GetCurChapter() == 1 && AClientApis.isBossLevel())
		{
			uieff.width = 300;
			uieff.higth = 260;
			uieff.speed = 260;
			uieff.mInitPosX = -150;
	        uieff.mInitPosY = 100;
			uieff.gameObject.SetActive(true);
		}
    }

    void OnMyColseUI()
    {
        base.OnCloseUI();
		// Ends the exp guide by clearing the flag and resuming the game, then calls
		// CallBackLevelChange and AddExp(0).
		if(UI_Gold.Instance.isExpGuideing)
		{
			UI_Gold.Instance.isExpGuideing = false;
			StaticFuns.ResumGame();			
			UI_Gold.Instance.CallBackLevelChange(null);
			AClientApis.AddExp (0);
		}
		if(AClientApis.GetCurChapter() == 1 && AClientApis.isBossLevel())
		{
			if(GuideMgr.Instance != null && !GuideMgr.Instance.isGuideFinish("Guide_BossLevelTip"))
			{
				GuideMgr.Instance.BossLevelTipGuide();
			}
		}
    }
}
