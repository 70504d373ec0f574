/*
 * Runs the failure screen and exposes the live instance through the static Instance. It hides
 * pay-related UI when payments are off, toggles the optional hero and video panels, and wires its
 * buttons by method name. Opening turns the banner off and queues an interstitial a second later;
 * OnRetry turns the banner back on. A video-reward countdown starts from ShowGetRewardTip, and the
 * share tip follows "EventShared" from Start until OnDestroy.
 */
using UnityEngine;

public class UI_Fail : UI_Base 
{
    static UI_Fail mInstance = null;
    public static UI_Fail Instance
    {
        get { return mInstance; }
    }
    void Awake()
    {
        mInstance = this;
    }
    void OnDestroy()
    {
        mInstance = null;
        // Removes the listener added at the end of Start, so the event no longer reaches a
        // destroyed panel.
        EventListener.Instance.UnregistEventListener("EventShared", RefreshShareTipState);
    }

	public UITable table;
    public GameObject retryBtn;
    public GameObject btnVIP;
    public GameObject shareBtn;
    public GameObject rankBtn;
    public GameObject goToGiftBtn;
    public GameObject goToHeroBtn;
    public GameObject gotToVedioBtn;
    public GameObject vedioPanel;
    public GameObject heroPanel;
    public GameObject shopPanel;
    public GameObject goToShopBtn;

    public UILabel getRevardTipLb;
    public UILabel vedioTimeLb;
    public GameObject vedioGoPanel;
    public UILabel shareTipLb;

    public UILabel failTipLb;

    /// <summary>
    /// Screen position for the share menu. Start replaces it with the share button's position when
    /// a UI camera exists; otherwise this default stays.
    /// </summary>
    Vector3 p = new Vector3(100,100,0);
    int vedioLeftSeconds = 240;
    void Start()
    {

        if (!ParamDefs.CanShowPay)
        {
            failTipLb.gameObject.SetActive(false);
            shopPanel.SetActive(false);
            btnVIP.SetActive(false);
        }

        // At the video count cap of 4, failures are counted, and every second one lowers the count
        // to 3, below the cap CountVedioTime stops at. For example, a count of 4 with hadFailded 0
        // sets hadFailded to 1; the next failure makes it 2 and resets both.
        if (AGameClient.Instance.myAvatar.curGotoVedioCount >= 4)
        {
            AGameClient.Instance.myAvatar.hadFailded++;
            if (AGameClient.Instance.myAvatar.hadFailded >= 2)
            {
                AGameClient.Instance.myAvatar.curGotoVedioCount = 3;
                AGameClient.Instance.myAvatar.hadFailded = 0;
            }
        }
        ADMgr.SetBannerState(false);
        Invoke("ShowAd", 1f);
        UI_Gold.Instance.HiddenLeftAndRight();
        UI_Event.Reg_Btn(retryBtn, this, "OnRetry");
        UI_Event.Reg_Btn(btnVIP, this, "GOVIP");
        //分享...
        UI_Event.Reg_Btn(shareBtn, this, "OnShare");
        UI_Event.Reg_Btn(rankBtn, this, "OnRank");
        UI_Event.Reg_Btn(goToGiftBtn, this, "OnGift");
        UI_Event.Reg_Btn(goToHeroBtn, this, "OnHero");
        UI_Event.Reg_Btn(goToShopBtn, this, "OnShop");
        UI_Event.Reg_Btn(gotToVedioBtn, this, "OnVedio");

        // The hero panel appears only for players with fewer than two heroes who are past chapter
        // 3.
        if (AGameClient.Instance.myAvatar.myHeroList.Count < 2 && AClientApis.GetCurChapter() > 3)
        {
            heroPanel.SetActive(true);
        }
        else
        {
            heroPanel.SetActive(false);
        }


        

        if (StaticFuns.IsHadVedioReard() && ParamDefs.CanShowVedioAd)
        {
            vedioPanel.SetActive(true);
            getRevardTipLb.gameObject.SetActive(false);
            if (UI_Gold.Instance != null)
            {
                UI_Gold.Instance.vedioTip.SetActive(true);
            } 
        }
        else
        {
            vedioPanel.SetActive(false);
        }

		// Runs after the panels above are shown or hidden, so the table lays out the current set
		// of children.
		table.Reposition ();

		if (UICamera.currentCamera != null) {
			p = UICamera.currentCamera.WorldToScreenPoint (shareBtn.transform.position);
		}
		RefreshShareTipState ();
        RefreshFailLb();
        EventListener.Instance.RegistEventListener("EventShared", RefreshShareTipState);

    }

    void RefreshFailLb()
    {
        // Gold is checked first, so 50 gold picks FailHadGold even with 18 or more diamonds.
        if (AGameClient.Instance.myAvatar.Gold >= 50)
        {
            failTipLb.text = Localization.Get("FailHadGold");
        }
        else if (AGameClient.Instance.myAvatar.Diamond >= 18)
        {
            failTipLb.text = Localization.Get("FailCanBuyTips");
        }
        else
        {
            failTipLb.text = Localization.Get("FailNormal");
        }
    }

    public void ShowGetRewardTip()
    {
        getRevardTipLb.text = string.Format(Localization.Get("EarnedGold"), 10);
        getRevardTipLb.gameObject.SetActive(true);
        vedioGoPanel.SetActive(false);
        vedioLeftSeconds = 240;
        
        // Cancelling before restarting keeps a single repeating timer; two would count down twice
        // per second.
        if (IsInvoking("CountVedioTime"))
        {
            CancelInvoke("CountVedioTime");
        }
        // The first tick comes without delay, so 240 shows as 03:59 right away.
        InvokeRepeating("CountVedioTime", 0, 1);
        
    }

    void CountVedioTime()
    {
        vedioLeftSeconds--;

        // When a reward becomes available again, vedioGoPanel replaces the tip label; the timer
        // keeps repeating.
        if (StaticFuns.IsHadVedioReard())
        {
            vedioGoPanel.SetActive(true);
            getRevardTipLb.gameObject.SetActive(false);
        }
        else if (AGameClient.Instance.myAvatar.curGotoVedioCount >= 4)
        {
            vedioTimeLb.gameObject.SetActive(false);
            CancelInvoke("CountVedioTime");
        }
        else if (vedioLeftSeconds > 0)
        {
            vedioTimeLb.text = string.Format("{0}:{1}", (vedioLeftSeconds / 60).ToString("D2"), (vedioLeftSeconds%60).ToString("D2"));
        }
    }

    void OnShop()
    {
        Factory_UI.CreateUI(ENUM_UI.Shop);
    }

    void ShowAd()
    { 
        ADMgr.ShowFailInterstitialAd();
    } 

    void OnRank()
    { 
        Factory_UI.CreateUI(ENUM_UI.SelectRank);
    }

    void OnShare()
    { 
        Util_SDK.Instance.ShowShareMenu(p.x, p.y);
    }

    void OnRetry()
    { 
        // Undoes what Start did to the side UI and banner before closing.
        UI_Gold.Instance.ShowLeftAndRight();
        UI_Gold.Instance.ClickBtnFail();
        ADMgr.SetBannerState(true);
        OnCloseUI();
    }

    void OnVedio()
    {
        ADMgr.ShowVedioInterstitialAd();
    }

    void OnHero()
    {
        Factory_UI.CreateUI(ENUM_UI.HeroSelect);
    }

    void OnGift()
    {
        Factory_UI.CreateUI(ENUM_UI.Libao);
    }

    void GOVIP()
    {
        Factory_UI.CreateUI(ENUM_UI.VIP); 
    }

    /// <summary>
    /// The default argument lets Start call this directly and lets the event listener pass an
    /// EventBase.
    /// </summary>
    void RefreshShareTipState(EventBase eb = null)
    {
		if (!StaticFuns.IsHadShareReard ()) {
			shareTipLb.gameObject.SetActive (false);
		} else {
			shareTipLb.text = "x" + 20;
			shareTipLb.gameObject.SetActive (true);
		}
    }
}
