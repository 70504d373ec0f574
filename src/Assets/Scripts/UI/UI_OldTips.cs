/*
 * Popup that resets game progress and grants compensation: 200 gold plus diamonds scaled from the
 * paid amount, after which it closes.
 */
using UnityEngine;
public class UI_OldTips : UI_Base
{
	public GameObject resetBtn;
	public UILabel goldLb;
	public  UILabel diamondLb;
	public UITable table;
	int dCount;
	float prePayMoney;
    void Start()
    {
        UI_Event.Reg_Btn(resetBtn, this, "ResetBtn");
		goldLb.text = "200";
		prePayMoney = AGameClient.Instance.myAvatar.PayedMoney;
		// Only the integer part of PayedMoney is matched. Exactly 6 to 36 in steps of 6 give 20 to
		// 120 diamonds; any other amount leaves dCount at 0 and hides the diamond label.
		switch((int)(AGameClient.Instance.myAvatar.PayedMoney))
		{
		case 6:
			dCount = 20;
			break;
		case 12:
			dCount = 40;
			break;
		case 18:
			dCount = 60;
			break;
		case 24:
			dCount = 80;
			break;
		case 30:
			dCount = 100;
			break;
		case 36:
			dCount = 120;
			break;
		}
		if(dCount > 0)
		{
			diamondLb.text = dCount.ToString();
		}
		else
		{
			diamondLb.gameObject.SetActive(false);
		}
		table.Reposition();
    }
    void ResetBtn()
    {	
		GameDataManager.ResetGameData();
		LocalDataMgr.SetPlayerPrefsInt("FFFFFFFF",0);
		AClientApis.AddDiamond(dCount); 
		// Written after ResetGameData, so the paid amount ends as the value captured in Start
		// whatever the reset did to it.
		AGameClient.Instance.myAvatar.PayedMoney = prePayMoney ;
		if(ParamDefs.CanShowAd)
		{
			ADMgr.RemoveAd();
		}
		AClientApis.AddGold(200,false);
		OnCloseUI();
    }
}
