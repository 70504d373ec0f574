/*
 * Runs the shop window as a single live instance. Start loads the Diamond-type shop records and
 * fills a recycling scroll view of UI_ShopCell items with them. It mirrors the avatar's diamond
 * and gold counts through change events and selects one of two toggles from the static
 * defaultIndex. Closing resumes the game, restores the gold effect and may turn the banner ad back
 * on. OnDestroy clears the instance and event listeners and resets defaultIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Shop : UI_Base {

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null whenever no shop is open; other
    /// classes null-check it.
    /// </summary>
    static private UI_Shop mInstance;

    public GameObject vipTip;

    public UILabel diamondLb;
    public UILabel goldLb;

    public GameObject btnClose;

    public LoopScrollView_ZX m_ShopScrollView;

    public GameObject btnFx;
    public UIToggle shopToggle;
    public UIToggle diamondToggle;

    /// <summary>
    /// Static so callers can set it before the shop exists. 1 selects shopToggle, and any other
    /// value selects diamondToggle.
    /// </summary>
    static public int defaultIndex = 1;

    void Awake()
    {
        mInstance = this;
    }
    static public UI_Shop Instance
    {
        get
        {
            return mInstance;
        }
    }

    List<ShopData> shopList = new List<ShopData>();

    void Start()
    {
        StaticFuns.PauseGame(false);

        if (UI_Gold.Instance != null)
        {
            UI_Gold.Instance.mUIFx.SetActive(false);
        }

        ADMgr.SetBannerState(false);
        UI_Event.Reg_Btn(btnClose, this, "MyOnCloseUI");

        UI_Event.Reg_Btn(vipTip, this, "GOVIP");

        RefreshFx();

        shopList = Excel_Base<Excel_Shop>.Instance.GetShopListByType(ShopType.Diamond);

        // The view is initialized with the record count. Recycled items then report back through
        // OnShopItemChange.
        m_ShopScrollView.Init(true);
        m_ShopScrollView.UpdateListItem(shopList.Count);
        m_ShopScrollView.SetDelegate(OnShopItemChange);

        // Initial fill pairs item i with record i. This assumes the view created no more items
        // than there are records.
        List<UIWidget> list = m_ShopScrollView.GetItemList();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].GetComponent<UI_ShopCell>().RefreshUIWithData(shopList[i]);
        }

        diamondLb.text = AGameClient.Instance.myAvatar.Diamond.ToString();
        goldLb.text = AGameClient.Instance.myAvatar.Gold.ToString();

        EventListener.Instance.RegistEventListener("EventDiamondChange", CallBackDiamondChange);
        EventListener.Instance.RegistEventListener("EventGoldChange", CallBackGoldChange);

        // Applies the tab chosen before opening, such as 0 set by VipItem.GoPay. It defaults to 1
        // otherwise.
        SetDefaultIndex(defaultIndex);
    }

    private void GOVIP()
    {
        Factory_UI.CreateUI(ENUM_UI.VIP);
    }

    private void MyOnCloseUI()
    {
        StaticFuns.ResumGame();
        OnCloseUI();
        if (UI_Gold.Instance != null)
        {
            UI_Gold.Instance.mUIFx.SetActive(true);
        }
        // The banner comes back only if no fail screen is open, the level is above 4 and the level
        // is not 13.
        if (UI_Fail.Instance == null
            && AGameClient.Instance.mapComponent.Level > 4
            && AGameClient.Instance.mapComponent.Level != 13
            )
        {
            ADMgr.SetBannerState(true);
        }
    }

    public void RefreshFx()
    {
        // For example, HadExchangeGold 0 with 20 diamonds shows the effect; 17 diamonds, or any
        // balance after the gold exchange was used, hides it.
        if (AGameClient.Instance.myAvatar.HadExchangeGold == 0 && AGameClient.Instance.myAvatar.Diamond >= 18)
        {
            btnFx.SetActive(true);
        }
        else
        {
            btnFx.SetActive(false);
        }
    }

    public void SetDefaultIndex(int _defaultIdx)
    {
        defaultIndex = _defaultIdx;
        if (defaultIndex == 1)
        {
            shopToggle.value = true;
            diamondToggle.value = false;
        }
        else
        {
            shopToggle.value = false;
            diamondToggle.value = true;
        }
    }


    void OnDestroy()
    {
        // Reset so the next shop opens on shopToggle unless a caller sets it again.
        defaultIndex = 1;
        mInstance = null;

        EventListener.Instance.UnregistEventListener("EventDiamondChange", CallBackDiamondChange);
        EventListener.Instance.UnregistEventListener("EventGoldChange", CallBackGoldChange);
    }

    void CallBackGoldChange(EventBase eb)
    {
        goldLb.text = AGameClient.Instance.myAvatar.Gold.ToString();
    }

    void CallBackDiamondChange(EventBase eb)
    {
        diamondLb.text = AGameClient.Instance.myAvatar.Diamond.ToString();
    }

    private void OnShopItemChange(GameObject go)
    {
        // Recycled items carry their record index in their name, which picks the ShopData to
        // redraw.
        int myIndex = typeParser.intParse(go.name);
        go.GetComponent<UI_ShopCell>().RefreshUIWithData(shopList[myIndex]);
    }

   
}
