/*
 * Shows a row of daily reward slots and lets the player claim the reward for the current day.
 * Start registers the two buttons and calls InitLogic. InitLogic compares the network date with
 * the date of the last claim to set isNotReceiveToday. It then greys out, highlights or marks each
 * slot and sets the button label. ClickLqBtn reads that same flag. It always closes the panel, and
 * only when a claim is pending does it update the avatar's counters and queue the reward
 * animation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class UI_Qitian : UI_Base {
    public GameObject btnLingqu;
    public GameObject btnVip;
    public GameObject LbNetTip;
    public GameObject closeBtn;
	public GameObject vipTip;
    public List<GameObject> RewardList = new List<GameObject>();
    /// <summary>
    /// Set to true only when the avatar's TimeStamp is known (not -1) and the last claim fell on a
    /// different date. Otherwise it stays false and the claim button only closes the panel.
    /// </summary>
    private bool isNotReceiveToday = false;
    void Start()
    {
        UI_Event.Reg_Btn(btnLingqu, this, "ClickLqBtn");
        UI_Event.Reg_Btn(btnVip, this, "ClickVipBtn");
        InitLogic();
		if(!ParamDefs.CanShowPay)
		{
			vipTip.SetActive(false);
		}
    }

    void InitLogic()
    {
        DateTime CurDateTime = StaticFuns.GetNetWorkTime();
        DateTime EndTime = StaticFuns.GetDateTimeByLong(AGameClient.Instance.myAvatar.LastGetSevenDayReward);
        if (AGameClient.Instance.myAvatar.TimeStamp != -1L && CurDateTime.Date != EndTime.Date)
        {
            isNotReceiveToday = true; 
        }

        // When a claim is pending, SevenRewardDay is the day to claim. After a claim it has
        // already moved one past the claimed day. Example: SevenRewardDay 3, claimed today gives
        // 2, so day 2 shows as claimed and days 3 and later show as future.
        int RealSavenday = isNotReceiveToday ? AGameClient.Instance.myAvatar.SevenRewardDay : AGameClient.Instance.myAvatar.SevenRewardDay - 1;
        for(int i = 0; i < RewardList.Count; i++)
        {
            // Slot i stands for day i+1, so RealSavenday-1 is the slot for the current day.
            if(RealSavenday -1 == i)
            {
                if(isNotReceiveToday)
                {
                    CanReceiveRewardSetting(RewardList[i],i+1);
                }
                else
                {
                    CanNotReceiveRewardSetting(RewardList[i],i + 1, true);
                }
            }
            else
            {
                // Later slots are grey with no claimed mark, and earlier slots are grey with the
                // mark.
                if(RealSavenday - 1 < i)
                {
                    CanNotReceiveRewardSetting(RewardList[i],i + 1, false);
                }
                else
                {
                    CanNotReceiveRewardSetting(RewardList[i],i+1, true);
                }
            }
           
        }

        // The network tip shows only while the avatar's TimeStamp is -1, the same case in which no
        // claim is offered.
        LbNetTip.SetActive(AGameClient.Instance.myAvatar.TimeStamp == -1L ? true : false);
        ReceiveBtnSetting(isNotReceiveToday);
    }

    void ReceiveBtnSetting(bool isCanReceive)
    {
        UILabel lb = btnLingqu.GetComponentInChildren<UILabel>();
        if (isCanReceive)
        {
            lb.text = Localization.Get("RewardReceive");
        }
        else
        {
            lb.text = Localization.Get("Colse");
        }
    }
    void CanReceiveRewardSetting(GameObject go,int index)
    {
        SevenRewardData sevenData = Excel_SevenReward.Instance.GetSevenDataByDay(index);
		UISprite sp = go.GetComponent<UISprite>();
		sp.color = Color.white;
		sp.spriteName = StaticFuns.GetItemSpNameById(sevenData.itemId);
        UILabel[] childrenLbs = go.GetComponentsInChildren<UILabel>();
		// This relies on child label order: label 0 holds the amount and label 2 is the claimed
		// mark.
		childrenLbs[0].color = Color.green;
		childrenLbs[0].text = sevenData.itemNum.ToString();
		childrenLbs[2].gameObject.SetActive(false);
		// During the first week, days 2 and 3 show an extra icon, matching the bonus that
		// ClickLqBtn adds for those days.
		if(AGameClient.Instance.myAvatar.CurQiandaoWeekNum <= 1)
		{
			if(index <= 3 && index > 1)
			{
				Transform tr = go.transform.FindChild("ewaiIcon");
				if(tr != null)
				{
					tr.gameObject.SetActive(true);
				}
			}
			
		}
    }

    void CanNotReceiveRewardSetting(GameObject go, int index,bool isGet)
    {
        SevenRewardData sevenData = Excel_SevenReward.Instance.GetSevenDataByDay(index);
		UISprite sp = go.GetComponent<UISprite>();
		sp.color = Color.gray;
		sp.spriteName = StaticFuns.GetItemSpNameById(sevenData.itemId);

        UILabel[] childrenLbs = go.GetComponentsInChildren<UILabel>();
		childrenLbs[0].color = Color.gray;
        childrenLbs[0].text = sevenData.itemNum.ToString();
		if(isGet)
		{
			childrenLbs[2].gameObject.SetActive(true);
		}
		else
		{
			childrenLbs[2].gameObject.SetActive(false);
		}
		
		if(AGameClient.Instance.myAvatar.CurQiandaoWeekNum <= 1)
		{
			if(index <= 3 && index > 1)
			{
				Transform tr = go.transform.FindChild("ewaiIcon");
				if(tr != null)
				{
					tr.gameObject.SetActive(true);
				}
			}
			
		}
	}
    void ClickCloseBtn()
    {
        OnCloseUI();
    } 

    void ClickLqBtn()
    {
        OnCloseUI();
        if (isNotReceiveToday)
        {
            // The count is reset to 5 plus the VIP addition. The time is recorded only when the
            // network timestamp is valid.
            AGameClient.Instance.myAvatar.Yaojiangnum = 5 + StaticFuns.GetVipYjAddNum();
            if (AGameClient.Instance.myAvatar.TimeStamp != -1L)
            {
                AGameClient.Instance.myAvatar.YjLastTime = ApiDateTime.SecondsFromBegin(StaticFuns.GetNetWorkTime());
            }
            // The free label shows only when the count is exactly 5, which means the VIP addition
            // was zero.
            if (AGameClient.Instance.myAvatar.Yaojiangnum == 5 && UI_Gold.Instance.YJBtn.gameObject.activeSelf)
            {
                UI_Gold.Instance.lbyaojiangmianfei.gameObject.SetActive(true);
            }
            // The data is read before SevenRewardDay is incremented, so it describes the day being
            // claimed.
            SevenRewardData sevenData = Excel_SevenReward.Instance.GetSevenDataByDay(AGameClient.Instance.myAvatar.SevenRewardDay);
            int curRewardNum = sevenData.itemNum;
			if(AGameClient.Instance.myAvatar.CurQiandaoWeekNum <= 1)
			{
				// First-week bonus for the shown amount: day 2 adds 100 and day 3 adds 4. For
				// example, day 2 with itemNum 50 shows 150.
				if(AGameClient.Instance.myAvatar.SevenRewardDay <= 3 && AGameClient.Instance.myAvatar.SevenRewardDay > 1)
				{
					switch(AGameClient.Instance.myAvatar.SevenRewardDay)
				 	{
						 case 2:
						 {
							 curRewardNum += 100;
						 }
						 break;
						 
						 case 3:
						 {
							 curRewardNum += 4;
						 }
						 break;
						 
				 	}
				}
				
				
			}
            // Storing TimeStamp as the last claim makes the next InitLogic on the same date treat
            // the day as claimed.
            AGameClient.Instance.myAvatar.SevenRewardDay++;
            AGameClient.Instance.myAvatar.LastGetSevenDayReward = AGameClient.Instance.myAvatar.TimeStamp;
			// The animation is queued only when its instance exists. Players with PayedMoney above
			// zero get a second item.
			if(BossRewardAniLogic.Instance != null && sevenData != null)
			{
                
				BossRewardAniLogic.Instance.AddShowItem(sevenData.itemId,curRewardNum);
				if(AGameClient.Instance.myAvatar.PayedMoney > 0)
				{
					BossRewardAniLogic.Instance.AddShowItem(10002,StaticFuns.GetVIPQiandaoNum());
				}
				BossRewardAniLogic.Instance.StartRewardAni();
				if(sevenData.itemId == 7)
				{
				TalkingDataMgr.RewardDiamond(sevenData.itemNum, "DailyCheck");
				}
			}

        }

        //if offLine bonus  >0  
        if (StaticFuns.GetOffLineCoinAddNum() > 0 || (AGameClient.Instance.myAvatar.CurOffLineCoin + StaticFuns.GetOffLineCoinAddNum()) >= StaticFuns.MaximumDailyGoldOffline)
        {
            // This check runs whether or not a reward was claimed.
            Factory_UI.CreateUI(ENUM_UI.Gonggao, null);
        }
    }
    void ClickVipBtn()
    {
        // Opens the VIP panel without closing this one.
        Factory_UI.CreateUI(ENUM_UI.VIP, null);
    }
}
