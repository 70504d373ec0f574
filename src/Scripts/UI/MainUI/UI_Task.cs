/*
 * Drives a UI panel with video-ad, share and rank buttons, each bound in Start to a private
 * handler. A static instance is set in Awake and cleared in OnDestroy. RefreshView shows the video
 * row only while UI_Gold's video tip is active and closes the panel otherwise. Start also finds
 * the share button's screen point, which anchors the share menu.
 */
using UnityEngine;
using cn.sharesdk.unity3d;

public class UI_Task : UI_Base
{
    private static UI_Task mInstance = null;

    public static UI_Task Instance
    {
        get
        {
            return mInstance;
        }
    }

    public GameObject closeBtn;

    public GameObject vedioBtn;
    public GameObject shareBtn;
    public GameObject rankBtn;

    public GameObject vedioPanel;
    public GameObject sharePanel;
    public GameObject rankPanel;

    public UITable tableRoot;

    public UILabel vedioRewardLb;
    public UILabel shareRewardLb;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        mInstance = null;
    }

    /// <summary>
    /// Fallback screen anchor for the share menu, kept when no UI camera is current during Start.
    /// </summary>
    Vector3 p = new Vector3(100, 100, 0);
    void Start()
    {
        // Handlers are named by string and match the private methods below, so renaming a method
        // means changing its string too.
        UI_Event.Reg_Btn(closeBtn, this, "OnCloseUI");

        UI_Event.Reg_Btn(vedioBtn, this, "ClickVedioBtn");
        UI_Event.Reg_Btn(shareBtn, this, "ClickShareBtn");

        UI_Event.Reg_Btn(rankBtn, this, "ClickRankBtn");

        vedioRewardLb.text = "x" + 10.ToString();
        shareRewardLb.text = "x" + 20.ToString();

        RefreshView();

        if (UICamera.currentCamera != null)
        {
            // Converts the share button's world position to screen pixels so the menu opens at the
            // button.
            p = UICamera.currentCamera.WorldToScreenPoint(shareBtn.transform.position);
        }
        
    }

    public void RefreshView()
    {
        if (UI_Gold.Instance != null)
        {
            // Stays true only while the video tip is hidden, which makes the panel close itself.
            bool hasNoRoad = true;
            if (!UI_Gold.Instance.vedioTip.activeSelf)
            {
                vedioPanel.SetActive(false);                       
            }
            else
            {
                vedioPanel.SetActive(true);
                hasNoRoad = false;
            }

            // Lays the table out again after the row's visibility changes.
            tableRoot.Reposition();

            if (hasNoRoad)
            {
                OnCloseUI();
            }
        }
    }

    private void ClickVedioBtn()
    {
        if (ParamDefs.CanShowAd)
        {
            ADMgr.ShowVedioInterstitialAd();
        }
    }

    private void ClickShareBtn()
    {
        if (UI_Gold.Instance != null)
        {
            Util_SDK.Instance.ShowShareMenu(p.x ,p.y , MenuArrowDirection.Up);
        }
     
    }

    private void ClickRankBtn()
    {
        if (Util_SDK.shouldShowSNS)
        {
            KTPlay.Show();
        }
    }

}
