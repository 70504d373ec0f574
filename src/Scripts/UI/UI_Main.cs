/*
 * Runs the main menu. Start wires the button handlers, shows or hides the remove-ads, app wall and
 * account buttons from ParamDefs flags, and starts ads when they are allowed. It then runs the
 * update prompt, the returning-player check and the device-list check, and shows the bundle
 * version. Two event-listener subscriptions made in Start update the remove-ads button and the
 * share hint, and OnDestroy removes them. Button and dialog handlers are named by string in
 * UI_Event.Reg_Btn and StaticFuns.CreateTip/CreateTwoTip, so those strings must match the method
 * names here.
 */
using UnityEngine;
using cn.sharesdk.unity3d;

public class UI_Main : UI_Base
{

	/// <summary>
	/// 金币模式按钮
	/// </summary>
	public UITexture mBtnBeginGame;
	/// <summary>
	/// 分享按钮
	/// </summary>
	public GameObject shareBtn;
	/// <summary>
	/// 去广告按钮
	/// </summary>
	public GameObject rmAdBtn;
	/// <summary>
	/// 进入Appstoe 列表界面
	/// </summary>
	public GameObject appWallBtn;
	/// <summary>
	/// 分享奖励可领取提示文字
	/// </summary>
	public UILabel shareTipLb;
	/// <summary>
	/// 个人资料查看，去官方服务端修改数据
	/// </summary>
	public GameObject loginAccountBtn;
	/// <summary>
	/// 最左上角BundleVersion显示
	/// </summary>
	public UILabel versionLb;

	/// <summary>
	/// Screen position of the share button, used to anchor the share menu; it keeps the (100,100)
	/// default when Start finds no current UI camera.
	/// </summary>
	private Vector3 p = new Vector3(100,100,0);

    

	void Start () 
	{
		Util_SDK.LoginedMain (ParamDefs.isVerify);
		UI_Event.Reg_Btn(mBtnBeginGame.gameObject,this,"OnGoldMode");
		UI_Event.Reg_Btn(appWallBtn,this,"GoAppWall");
		UI_Event.Reg_Btn(loginAccountBtn,this,"OpenAccount");
		//如果程序不支持广告，则不用判断后续功能
		if (!ParamDefs.CanShowAd || !ParamDefs.CanShowPay) 
		{
			// The remove-ads button stays only when both ads and payment are allowed; the
			// EventPayMoney listener registered below also hides it once a payment event fires.
			HiddenAdBtn();
		}
		//主界面显示插屏广告
		if(ParamDefs.CanShowAd)
		{
			ShowInterstitialAd();
			ADMgr.SetBannerState(true);
		}
		//首发华为手机没有此界面,GooglePlay国际服没有此界面
		if(!ParamDefs.CanShowAppWallAd)
		{
			appWallBtn.SetActive(false);
		}
		else
		{
			appWallBtn.SetActive(true);
		}
		//在中国且打开登陆账号的界面，在amazon不显示此按钮
		if(ParamDefs.CanShowLoginAccount)
		{
			loginAccountBtn.SetActive(true);
		}
		else
		{
			loginAccountBtn.SetActive(false);
		}
		UI_Event.Reg_Btn (shareBtn, this, "ClickShare");
		UI_Event.Reg_Btn (rmAdBtn, this, "ClickRmAd");
		EventListener.Instance.RegistEventListener ("EventPayMoney", HiddenAdBtn);
		if (UICamera.currentCamera != null)
        {
			p = UICamera.currentCamera.WorldToScreenPoint (shareBtn.transform.position);
		}
		RefreshShareTipState ();
		EventListener.Instance.RegistEventListener ("EventShared", RefreshShareTipState);


		// The update prompt, returning-player check and device-list check can each open a dialog;
		// the returning-player check runs only when curversion sorts at or after "1.0.1" as plain
		// text.
		CheckIfShouldUpdate ();
        if (ParamDefs.curversion.CompareTo("1.0.1") >= 0)
        {
            CheckIsOldUser();
        }
        CheckIfBadMan();

		versionLb.text = string.Format ("V{0}",Launcher.GetBundleVerion());

	}

	/// <summary>
	/// 检查是不是bad manAndroid
	/// </summary>
	private void CheckIfBadMan()
	{
		string UUID = SystemInfo.deviceUniqueIdentifier;
		if (UUID != null) 
		{
			if(StaticFuns.BadManList.Contains(UUID))
			{
				StaticFuns.CreateTip(Localization.Get("badmantip"),this,"NoneFunc");
			}
		}
	}

	void NoneFunc()
	{
		Application.Quit ();
	}

	private void ShowInterstitialAd()
	{
		ADMgr.ShowInterstitialAd ();
	}
        
	private void CheckIfShouldUpdate()
	{
		Debug.Log ("===========================CheckIfShouldUpdate:" + CompareVersion (ParamDefs.highestversion, ParamDefs.curversion) + "|" + ParamDefs.mustUpdate);
		// A forced update shows a one-button tip whose callback opens the update URL and quits;
		// otherwise the two-button tip lets the player cancel and keep playing.
		if (CompareVersion (ParamDefs.highestversion, ParamDefs.curversion) > 0) {
			if(ParamDefs.mustUpdate)
			{
				StaticFuns.CreateTip (ParamDefs.updateDes, this, "GoTOUpdate");
			}
			else
			{
				StaticFuns.CreateTwoTip (ParamDefs.updateDes, this, "GoTOUpdate", Localization.Get("Cancel"), Localization.Get("Update"), true, null);
			}
		}
	}

	//按数字逐段比较版本号,1.0.10比1.0.9新
	int CompareVersion(string a, string b)
	{
		// Missing segments count as 0, so "1.2" equals "1.2.0". Example: "1.0.10" against "1.0.9"
		// matches 1 and 0, then 10 against 9 returns 1, so the first is newer.
		string[] va = a.Split (new char[]{'.'});
		string[] vb = b.Split (new char[]{'.'});
		for (int i = 0; i < va.Length || i < vb.Length; i++)
		{
			int na = i < va.Length ? typeParser.intParse (va[i], 0) : 0;
			int nb = i < vb.Length ? typeParser.intParse (vb[i], 0) : 0;
			if (na != nb)
				return na.CompareTo (nb);
		}
		return 0;
	}

	void GoTOUpdate()
    {
		
		Application.OpenURL (ParamDefs.updateUrl);
		Application.Quit ();
	}

	private void CheckIsOldUser()
	{
		//检查是不是老玩家
		int level = LocalDataMgr.GetPlayerPrefsInt ("FFFFFFFF");
		// Any nonzero value stored under that key marks an earlier player; outside verify mode
		// they are sent to the ResetGame screen.
		if (level != 0) {
			if(!ParamDefs.isVerify)
			{
				Factory_UI.CreateUI (ENUM_UI.ResetGame,null);
			}
		}
	}

	/// <summary>
	/// The optional EventBase lets this serve both as the EventShared handler and as a direct call
	/// from Start.
	/// </summary>
	public void RefreshShareTipState(EventBase eb = null)
	{
		if (!StaticFuns.IsHadShareReard()) 
		{
			shareTipLb.gameObject.SetActive(false);
		} 
		else 
		{
			shareTipLb.text = "x"+20;
			shareTipLb.gameObject.SetActive(true);
		}
	}

	public void HiddenAdBtn(EventBase eb = null)
	{
		rmAdBtn.SetActive (false);
	}

	void OnDestroy()
	{
		Resources.UnloadAsset (mBtnBeginGame.mainTexture);
		// Unregisters both listeners added in Start so the event system stops calling into this
		// destroyed object.
		EventListener.Instance.UnregistEventListener ("EventPayMoney", HiddenAdBtn);
		EventListener.Instance.UnregistEventListener ("EventShared", RefreshShareTipState);
	}

	void ClickShare()
	{
		Util_SDK.Instance.ShowShareMenu (p.x, p.y, MenuArrowDirection.Left);
	}

	void ClickRmAd()
	{
		StaticFuns.CreateTip (Localization.Get ("RemoveAD"), this, "GoToShop");
	}

	void GoToShop()
	{
        UI_Shop.defaultIndex = 0;
        Factory_UI.CreateUI(ENUM_UI.Shop, null);
	}

	void OnGoldMode()
	{
        AudioManager.Instance.StopMusic();
		LevelMgr.GotoLevel ("MainScene",LevelData.LevelType.Normal);
	}

	void GoAppWall()
	{
		ADMgr.ShowAppWall ();
	}

	void OpenAccount()
	{
		if(ParamDefs.CanShowLoginAccount)
		{
			Util_AndroidSDK.AndroidSDKPayCall ("GameLogin", string.Empty);
		}

	}
}
