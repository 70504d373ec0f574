/*
 * Offline-earnings panel. On Start it reads the offline coin amount and day count, fills the
 * labels, and picks one hint: daily cap reached, nothing earned, or no hint at all. Closing queues
 * the coin reward animation when coins were earned and sets the avatar's LastTimeStamp to -1.
 * After seven or more offline days it also shows an extra reward tip before the panel closes.
 */
using UnityEngine;

public class UI_Gonggao : UI_Base {

	//关闭按钮
	public GameObject btnClose;
	//增加按钮
	public GameObject btnAdd;
	//获得数量
	public UILabel lblx;
	//最大数量
	public UILabel lbmax;
	/// <summary>
	/// 自己在线的时候 金币价值 value/s
	/// </summary>
	public UILabel lbOnline;
	//离线价值
	public UILabel lbOffline;
	//tis
	public UILabel lbTishi;
	// 当前已经领取的离线金币量
	public UILabel lbCurHaveOffCoin;
	//离线金币数量
	private int offCoinNum = 0;
	// 离线时间数
	private int offDayNum = 0;


	void Start () {
		UI_Event.Reg_Btn(btnClose,this,"OnCloseMyUi");
		UI_Event.Reg_Btn(btnAdd,this,"ClickAddBtn");

		offCoinNum = StaticFuns.GetOffLineCoinAddNum();
		offDayNum = (int) StaticFuns.GetOffLineDayNum();
		lblx.text = offCoinNum.ToString();
		lbmax.text = StaticFuns.MaximumDailyGoldOffline.ToString();
		lbOnline.text = StaticFuns.AddCoinSecond.ToString();
		lbCurHaveOffCoin.text = AGameClient.Instance.myAvatar.CurOffLineCoin.ToString();
		// The cap test comes first, so at the cap the nothing-earned hint never shows. For
		// example, 900 already taken plus 100 offline against a cap of 1000 gives the first hint.
		if(AGameClient.Instance.myAvatar.CurOffLineCoin+offCoinNum >= StaticFuns.MaximumDailyGoldOffline)
		{
			lbTishi.gameObject.SetActive(true);
			lbTishi.text = Localization.Get("offCoinTishi1");
		}
		else if(offCoinNum==0)
		{
			lbTishi.gameObject.SetActive(true);
			lbTishi.text = Localization.Get("offCoinTishi2");
		}
		else
		{
			lbTishi.gameObject.SetActive(false);
		}
	}

	private void OnCloseMyUi()
	{
		if (offCoinNum > 0) {
			BossRewardAniLogic.Instance.AddShowItem (10001, offCoinNum);
			BossRewardAniLogic.Instance.StartRewardAni ();
		}
		AGameClient.Instance.myAvatar.LastTimeStamp = -1;

		if(offDayNum >= 7)
		{
            StaticFuns.CreateTip(string.Format(Localization.Get("OffDayRewardTip"), 200), UI_Gold.Instance, "ShowOffDayRewardTip");
		}
		OnCloseUI ();
	}
		
	
	void ClickAddBtn()
	{
        Factory_UI.CreateUI(ENUM_UI.Shop, null);
	}
}
