/*
 * Runs the main in-game HUD. It copies the avatar's gold, diamonds, level, experience, map
 * progress and item counts onto NGUI widgets, and it turns taps and swipes on the shoot button
 * into coin shots, skill shots or pick-ups. Start binds button handlers by method name and
 * subscribes to EventListener events, and OnDestroy unsubscribes the same list, so the two must be
 * kept in step. Timers run through Invoke and InvokeRepeating with string method names: a
 * one-second tick for passive gold and the free-spin countdown, a 40-second idle check, a boss
 * countdown and boss-rob timers. A static Instance, set in Awake and cleared in OnDestroy, lets
 * other code reach the live HUD.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UI_Gold : UI_Base
{

    /// <summary>
    /// Launch force passed to StaticFuns.CreateShootGold or CreateShootSmallGold on every coin
    /// shot, including the skill shot in ClickYanbao.
    /// </summary>
    public Vector3 force = new Vector3(0, 20, 25);

    /// <summary>
    /// When true, a tap raycasts for a Coin or RewardBox to hand to PickUpMonster instead of
    /// shooting. It is cleared again only after a successful pick.
    /// </summary>
    [HideInInspector]
    public bool IsNeedPick = false;

    public GameObject btnShoot;
    public GameObject btnOpenItems;

    public GameObject btnZhendong;
    public UILabel lbZhendong;
    public GameObject btnPushLong;
    public UILabel lbPushLong;
    public GameObject btnRoseWall;
    public UILabel lbRoseWall;
    public GameObject btnPickUpMonster;
    public UILabel lbPickUpMonster;

    public UILabel lBGold;
    public UILabel lbDiamond;
    public UILabel lBDPS;
    public UILabel lbchapter;
    public GameObject dpsDown;


    public UITexture mHeimu;


    public UISlider normalSlider;
    public TweenColor taNormalSlider;
    public GameObject bossSliderObj;
    public Transform mTrBottom;
    public UILabel lbLevel;
    public UISlider slExp;
    public UILabel lbExp;
    public UILabel lbAddCoinSecond;
    public UILabel lbRewardZhuanpan;
    public TweenScale tsRewardZhuanpan;
    public UILabel lbLastTime;
    public GameObject btnSkip;
    public GameObject btnRechallage;
    public GameObject bossComTip;
    public GameObject killedBossTip;
    public SignShowControl signShowControl;

    public TweenPosition topObjTw;

    public GameObject btnTongguan;
    public GameObject btnLevelUp;
    public GameObject btnSystem;
    public GameObject btnShop;
    public GameObject btnQR;
    public GameObject btnVedio;
    public GameObject btnRank;
    public GameObject btnCom;
    public GameObject btnHeroSelect;
    public UILabel LbTapTip;
    public UILabel lblevelTip;



    public PhysicMaterial pm;
    public GameObject goldPoint;
    public GameObject dimaondPoint;
    public GameObject msgTip1;
    public GameObject vedioTip;

    public GameObject btnAddGold;
    public GameObject btnAddDiamond;

    public GameObject itemTipObj;
    public ShakeThis itemShake;

    public UISprite spHeroHead;
    public UISprite spVip;
    public UILabel lbVip;
    public UILabel lbHeroName;
    public GameObject btnYanbao;
    public UILabel lbYanbaoNum;
    public GameObject leftPanel;
    public GameObject rightPanel;
    public GameObject btnShequ;
    public TweenPosition gridAppWallTw;

    public GameObject mUIFx;
    public HandMoveLogic mHandMove;

    public GameObject YJBtn;

    public UILabel lbyaojiangmianfei;

    /// <summary>
    /// Boss time left in seconds. RefGuanqiaSlider copies it from mapComponent.lastTime,
    /// CountLimitTime decrements it and writes it back, and EscapOK sets it to zero.
    /// </summary>
    private float lastTime = 0;

    private Test mTest;

    private int taskTipCount = 0;
    /// <summary>
    /// Idle counter. Each tap resets it to 0, and CheackCoinNum adds 40 on every call while it is
    /// at most 300. Starting from 0, the eighth call (280 to 320) reaches the limit about 8 + 7 ×
    /// 40 = 288 seconds after the last tap, and from then on CoinAddbySecond stops paying passive
    /// gold.
    /// </summary>
    int mShootRecord = 0;
    /// <summary>
    /// Backing field for Instance. It is set in Awake and reset to null in OnDestroy.
    /// </summary>
    private static UI_Gold _instance;
    public static UI_Gold Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// One-shot flag: the next ClickHeroSelect passes it to the hero-select UI as isNeedGuide and
    /// then clears it.
    /// </summary>
    public bool isUseHeroGuide = false;
    /// <summary>
    /// Set when CallBackLevelChange starts the experience guide.
    /// </summary>
    public bool isExpGuideing = false;
    /// <summary>
    /// Seconds left until the next passive gold coin. CoinAddbySecond counts it down and refills it
    /// from StaticFuns.AddCoinSecond.
    /// </summary>
    private int recordAddTime = 60;

    void Awake()
    {
        // Set in Awake, before any Start runs, so other components can read Instance during their
        // own Start.
        _instance = this;
    }
    void Update()
    {
      
    }


    /// <summary>
    /// Called three seconds after Start. It shows the offline tip only when the avatar's TimeStamp
    /// is exactly -1.
    /// </summary>
    void ShowOffLineTishi()
    {
        if(AGameClient.Instance.myAvatar.TimeStamp == -1)
        {
            StaticFuns.CreateTip(Localization.Get("NetOffLineTishi"));
        }
    }

    /// <summary>
    /// Initial setup. It hides the hints, binds the buttons, fills every label from the avatar and
    /// the map, starts the repeating timers, subscribes to events and applies the feature flags
    /// that hide buttons.
    /// </summary>
    void Start()
    {
        Invoke("ShowOffLineTishi", 3);

        // The item hint and its shake start hidden; CheackCoinNum turns them on later when gold
        // runs low.
        itemShake.enabled = false;
        dpsDown.SetActive(false);
        itemTipObj.SetActive(false);

        //longshot
        LongPressShot longShot = btnShoot.AddComponent<LongPressShot>();
        // LongPressShot reports every gesture on the shoot button to OnGestureCallBack, which is
        // the only path from that button to OnShoot and ClickYanbao.
        longShot.mLpCallBaack = OnGestureCallBack;
    

        // Only a shared material with zero dynamic friction is changed, to 0.25 static and
        // dynamic; any nonzero value is left as it is.
        if (pm.dynamicFriction == 0)
        {
            pm.dynamicFriction = 0.25F;
            pm.staticFriction = 0.25F;
        }


  
        //事件注册
        UI_Event.Reg_Btn(btnOpenItems, this, "ClickShop");
        // Reg_Btn binds by method-name string, so renaming a handler also requires updating its
        // string here. btnOpenItems, btnAddGold and btnShop all open the same ClickShop.
        UI_Event.Reg_Btn(btnZhendong, this, "ClickBtnZhendong");
        UI_Event.Reg_Btn(btnAddGold, this, "ClickShop");
        UI_Event.Reg_Btn(btnAddDiamond, this, "ClickAddDiamond");
        UI_Event.Reg_Btn(btnPushLong, this, "ClickBtnPushLong");
        UI_Event.Reg_Btn(btnRoseWall, this, "ClickBtnRoseWall");
        UI_Event.Reg_Btn(btnPickUpMonster, this, "ClickBtnPickUpMonster");
        UI_Event.Reg_Btn(btnSkip, this, "ClickBtnSkipBoss");
        UI_Event.Reg_Btn(btnRechallage, this, "ClickBtnReChallengeBoss");
        UI_Event.Reg_Btn(btnTongguan, this, "ClickBtnTongguan");
        UI_Event.Reg_Btn(btnLevelUp, this, "ClickBtnLevelUp");
        UI_Event.Reg_Btn(btnSystem, this, "ClickBtnSystem");
        UI_Event.Reg_Btn(btnShop, this, "ClickShop");
        UI_Event.Reg_Btn(btnQR, this, "ClickQR");
        UI_Event.Reg_Btn(btnVedio, this, "ClickVedio");
        UI_Event.Reg_Btn(btnRank, this, "ClickRank");
        UI_Event.Reg_Btn(btnCom, this, "ClickCom");
        UI_Event.Reg_Btn(btnHeroSelect, this, "ClickHeroSelect");
        UI_Event.Reg_Btn(btnYanbao, this, "ClickYanbaoBtn");
        UI_Event.Reg_Btn(gridAppWallTw.gameObject, this, "GoGridAppWall");
		
		UI_Event.Reg_Btn(YJBtn, this, "GoYJ");
        UI_Event.Reg_Btn(spVip.gameObject, this, "GOVIP");
		

        //显示
        if (!ParamDefs.CanShowYJ)
        {
            YJBtn.SetActive(false);
        }
        // Seed values only; later changes arrive through the EventGoldChange, EventDiamondChange
        // and EventMapSliderChange handlers registered below.
        lBGold.text = AGameClient.Instance.myAvatar.Gold.ToString();
        lbDiamond.text = AGameClient.Instance.myAvatar.Diamond.ToString();
        normalSlider.value = AGameClient.Instance.mapComponent.Percentage;
        RefreshTaskColor();
        // The first check runs after 8 seconds and then every 40; that interval matches the 40
        // added to mShootRecord on each call.
        InvokeRepeating("CheackCoinNum", 8, 40);
        RefItemCountByType(ENUM_Item.Vibration);
        RefItemCountByType(ENUM_Item.PushLong);
        RefItemCountByType(ENUM_Item.WallUp);
        RefItemCountByType(ENUM_Item.PickMonster);
        RefAllItemNumTxt();
        RefreshDPS();
        // The passive-gold countdown starts full, and CoinAddbySecond then ticks once a second,
        // beginning one second from now.
        recordAddTime = StaticFuns.AddCoinSecond;
        InvokeRepeating("CoinAddbySecond", 1, 1f);

            // A nonzero result from HaveSevenDayReward opens the Qiantian panel straight away.
            if (StaticFuns.HaveSevenDayReward() != 0)
            {
                Factory_UI.CreateUI(ENUM_UI.Qiantian);
            }

        //摇奖免费
        int freeSecond = StaticFuns.GetRemainFreeYJSecond();
        // The free-spin label shows at once when spins remain and no wait is left. If spins remain
        // and the wait is positive, a countdown starts instead. With freeSecond 5, CoinAddbySecond
        // shows the label on the tick where mYjFreeSecond reaches 6.
        if (AGameClient.Instance.myAvatar.Yaojiangnum > 0 && freeSecond == 0)
        {
            lbyaojiangmianfei.gameObject.SetActive(true);
        }
        else
        {
            lbyaojiangmianfei.gameObject.SetActive(false);
            if (AGameClient.Instance.myAvatar.Yaojiangnum > 0 && freeSecond >= 0)
            {
                mYjFreeSecond = 0;
                mNeedYjSecond = freeSecond;
                isNeedRecordYJSecond = true;
            }
        }



        HeroHeadAndNameChange(AGameClient.Instance.myAvatar.CurHeroId);
        lbLevel.text = "LV." + (AGameClient.Instance.myAvatar.Level);
        lbExp.text = AGameClient.Instance.myAvatar.Exp + "/" + AGameClient.Instance.myAvatar.MaxExp;
        // The cast to float avoids integer division: Exp 30 with MaxExp 120 gives 0.25 instead of
        // 0.
        slExp.value = AGameClient.Instance.myAvatar.Exp / (float)AGameClient.Instance.myAvatar.MaxExp;
        RefreshExpColor();
        lbRewardZhuanpan.text = Localization.Get("RewardCircle") + AGameClient.Instance.myAvatar.ZhuanPanCount;
        //关卡事件
        EventListener.Instance.RegistEventListener("EventGoldChange", CallBackGoldChange);
        // Every event registered here has a matching UnregistEventListener call in OnDestroy;
        // adding one requires adding the other.
        EventListener.Instance.RegistEventListener("EventDiamondChange", CallBackDiamondChange);
        EventListener.Instance.RegistEventListener("EventMapSliderChange", CallBackMapSliderChange);
        EventListener.Instance.RegistEventListener("EventLevelUp", CallBackLevelChange);
        EventListener.Instance.RegistEventListener("EventExpChange", CallBackExpChange);
        EventListener.Instance.RegistEventListener("EventChangedMap", CallBackMapChange);
        EventListener.Instance.RegistEventListener("EventHaveOffCoin", CallBackHaveOffCoin);
        EventListener.Instance.RegistEventListener("EventHaveSevenDayReward", CallBackHaveSevenReward);
        EventListener.Instance.RegistEventListener("EventItemChange", CallBackItemChange);
        EventListener.Instance.RegistEventListener("EventPayMoney", RefreshVIP);
        EventListener.Instance.RegistEventListener("EventVIPLvUp", CallBackVipUp);
        // Runs the map-dependent refresh once at startup. The handler never reads its argument, so
        // null is accepted.
        CallBackMapChange(null);

        
        // Must follow CallBackMapChange, because that call loads lastTime, which this method
        // checks before starting the boss countdown.
        RefreshUIAfterInitMonster();

        if (!ParamDefs.CanShowVedioAd)
        {
            btnVedio.SetActive(false);
            
        }
        if (!ParamDefs.CanShowQiTian)
        {
            btnQR.SetActive(false);

        }

        if(!ParamDefs.CanShowPay)
        {
            btnAddGold.SetActive(false);
            btnAddDiamond.SetActive(false);
            btnShop.SetActive(false);
            // Re-lays out the parent UITable so the remaining buttons close the gap left by the
            // hidden shop button.
            btnShop.GetComponentInParent<UITable>().Reposition();
        }




        if (!ParamDefs.CanShowGridWallAd)
        {
            gridAppWallTw.gameObject.SetActive(false);
        }
        else
        {
            gridAppWallTw.gameObject.SetActive(true);
            // The grid-wall button is shown at once, then brought back by ShowGridAppBtn after 300
            // seconds and every 480 seconds after that.
            InvokeRepeating("ShowGridAppBtn", 300f, 480f);
        }

        RefreshVIP();


        // Checks network time for activities and then StaticFuns.JudgeBossAttack; the same boss
        // check runs again on every map change.
        NetWarkTimeMrg.JudgeIsOpenActivety(StaticFuns.GetNetWorkTime());
        StaticFuns.JudgeBossAttack();

    }

    void ClickBtnAddCoin100()
    {
		Debug.Log("都进来了!!!!!!!!");
		Factory_UI.CreateUI(ENUM_UI.DEBUG);
    }

    void OnDestroy()
    {
        // Clearing Instance first means other code sees null from here on. The unregister list
        // mirrors Start, so events raised later do not reach this destroyed HUD.
        _instance = null;
        EventListener.Instance.UnregistEventListener("EventGoldChange", CallBackGoldChange);
        EventListener.Instance.UnregistEventListener("EventDiamondChange", CallBackDiamondChange);
        EventListener.Instance.UnregistEventListener("EventMapSliderChange", CallBackMapSliderChange);
        EventListener.Instance.UnregistEventListener("EventLevelUp", CallBackLevelChange);
        EventListener.Instance.UnregistEventListener("EventExpChange", CallBackExpChange);
        EventListener.Instance.UnregistEventListener("EventChangedMap", CallBackMapChange);
        EventListener.Instance.UnregistEventListener("EventHaveOffCoin", CallBackHaveOffCoin);
        EventListener.Instance.UnregistEventListener("EventHaveSevenDayReward", CallBackHaveSevenReward);
        EventListener.Instance.UnregistEventListener("EventItemChange", CallBackItemChange);
        EventListener.Instance.UnregistEventListener("EventPayMoney", RefreshVIP);
        EventListener.Instance.UnregistEventListener("EventVIPLvUp", CallBackVipUp);
    }

    /// <summary>
    /// 显示顶部提示
    /// </summary>
    /// <param name="tip"></param>
    /// <param name="delayTime"></param>
    public void ShowTopTips(string tip, float delayTime = 0)
    {
        // The coroutine runs on this component, so the tip is dropped if the HUD is disabled or
        // destroyed before delayTime ends.
        StartCoroutine(DoShowTopTips(tip, delayTime));
    }
  
    IEnumerator DoShowTopTips(string tip, float delayTime = 0)
    {
        yield return new WaitForSeconds(delayTime);
        UITweener[] tws = null;
        // The panel is chosen by text. A tip equal to the localized EnterBossLevel string plays
        // the boss panel and its sound; any other text is written into killedBossTip's label.
        if (tip == Localization.Get("EnterBossLevel"))
        {
            tws = bossComTip.GetComponents<UITweener>();
            AudioManager.Instance.PlayAudio("Music/BossTip",AudioType.SOUND, null, false, 1, false);
        }
        else
        {
            tws = killedBossTip.GetComponents<UITweener>();
            killedBossTip.GetComponentInChildren<UILabel>().text = tip;
        }
        // All tweens are reset before any of them plays, so they restart together from their start
        // values even if a previous run is still going.
        for (int i = 0; i < tws.Length; i++)
        {
            tws[i].ResetToBeginning();
        }
        for (int i = 0; i < tws.Length; i++)
        {
            tws[i].PlayForward();
        }
    }

    public void PlayAudioDelay(string audioName, float volum = 1, float delay = 0)
    {
        StartCoroutine(DoPlayAudioDelay(audioName, volum, delay));
    }
    /// <summary>
    /// Waits delay seconds and then plays the clip as a one-shot sound at the given volume.
    /// </summary>
    IEnumerator DoPlayAudioDelay(string audioName, float volum = 1, float delay = 0)
    {
        yield return new WaitForSeconds(delay);
        AudioManager.Instance.PlayAudio(audioName, AudioType.SOUND, null, false, volum, false);
    }
    public void HiddenLeftAndRight()
    {

        leftPanel.SetActive(false);
        rightPanel.SetActive(false);
    }
    public void ShowLeftAndRight()
    {
        leftPanel.SetActive(true);
        rightPanel.SetActive(true);
    }
    void ClickVedio()
    {
        ADMgr.ShowVedioInterstitialAd();
    }
    void ClickRank()
    {
        Factory_UI.CreateUI(ENUM_UI.SelectRank);
        // The rank panel opens in every case; the tip is added only when the SNS layer is
        // unavailable.
        if(!Util_SDK.shouldShowSNS)
        {
            StaticFuns.CreateTip(Localization.Get("KTPlayError"));
        }
    }
    void ClickCom()
    {
        if (!Util_SDK.shouldShowSNS)
        {
            StaticFuns.CreateTip(Localization.Get("KTPlayError"));
        }
        if (Util_SDK.shouldShowSNS)
            KTPlay.Show();
    }

    void ClickQR()
    {
        Factory_UI.CreateUI(ENUM_UI.Qiantian);

    }

    void ClickAddDiamond()
    {
        // Setting defaultIndex before creating the shop makes it open on tab 0. ClickShop leaves
        // whatever index was set last.
        UI_Shop.defaultIndex = 0;
        Factory_UI.CreateUI(ENUM_UI.Shop);
    }

    void ClickShop()
    {
        Factory_UI.CreateUI(ENUM_UI.Shop);
    }
    /// <summary>
    /// The cancel path of the out-of-gold dialog from OnShoot. It shows an interstitial and resumes
    /// the game that OnShoot paused.
    /// </summary>
    void CancleGotoShop()
    {
        ADMgr.ShowInterstitialAd();
        StaticFuns.ResumGame();
    }
    void ClickBtnSystem()
    {
        Factory_UI.CreateUI(ENUM_UI.SystemSet);
    }
    void ClickBtnTongguan()
    {
        Factory_UI.CreateUI(ENUM_UI.Libao);
    }
    void ClickBtnLevelUp()
    {
        Factory_UI.CreateUI(ENUM_UI.TongGuanReward);
    }

    void ClickBtnZhendong()
    {
        // The four item buttons share one pattern. With no items the shop opens and nothing is
        // consumed; otherwise the skill runs, one item is used and the button's count is
        // refreshed.
        if (AClientApis.GetItem((int)ENUM_Item.Vibration).count <= 0)
        {
            Factory_UI.CreateUI(ENUM_UI.Shop);
            return;
        }
        StaticFuns.Skill_Vibrate();
        AClientApis.UseItem((int)ENUM_Item.Vibration);
        RefItemCountByType(ENUM_Item.Vibration);
    }
    void ClickBtnPushLong()
    {
        if (AClientApis.GetItem((int)ENUM_Item.PushLong).count <= 0)
        {
            Factory_UI.CreateUI(ENUM_UI.Shop);
            return;
        }
        StaticFuns.Skill_PushBoxLong();
        AClientApis.UseItem((int)ENUM_Item.PushLong);
        RefItemCountByType(ENUM_Item.PushLong);
    }
    void ClickBtnRoseWall()
    {
        if (AClientApis.GetItem((int)ENUM_Item.WallUp).count <= 0)
        {
            Factory_UI.CreateUI(ENUM_UI.Shop);
            return;
        }
        StaticFuns.Skill_RoseWall();
        AClientApis.UseItem((int)ENUM_Item.WallUp);
        RefItemCountByType(ENUM_Item.WallUp);
    }
    void ClickBtnPickUpMonster()
    {
        if (AClientApis.GetItem((int)ENUM_Item.PickMonster).count <= 0)
        {
            Factory_UI.CreateUI(ENUM_UI.Shop);
            return;
        }

        // Pick-up is also refused while a PickUpMonster is already active, and no item is consumed
        // in that case.
        if (PickUpMonster.Instance != null)
        {
            return;
        }
        StaticFuns.Skill_PickUpMonster();
        AClientApis.UseItem((int)ENUM_Item.PickMonster);
        RefItemCountByType(ENUM_Item.PickMonster);
    }


    void ClickBtnReset()
    {
        // Resets the saved game data and reloads the map at the current level.
        GameDataManager.ResetGameData();
        AClientApis.GotoMap(AGameClient.Instance.mapComponent.Level);
    }

    void ClickBtnSkipBoss()
    {
        // Opens the confirmation and pauses the game. Both callbacks, EscapOK and EscapNO, resume
        // it.
        StaticFuns.CreateTwoTip(Localization.Get("escape"), this, "EscapNO", Localization.Get("escapeOK"), Localization.Get("escapeNO"), false, "EscapOK");
        StaticFuns.PauseGame(false);
    }

    void EscapOK()
    {
        StaticFuns.ResumGame();
        btnSkip.SetActive(false);
        // Zeroing the timer ends the boss on the next CountLimitTime tick (0 becomes -1), and
        // because btnSkip is now hidden the failure is logged with the reason "Skip".
        lastTime = 0;
    }

    void EscapNO()
    {
        StaticFuns.ResumGame();
    }

    void ClickBtnReChallengeBoss()
    {
        Factory_UI.CreateUI(ENUM_UI.BossShow);
    }

    public void ClickBtnFail()
    {
        // Stops the repeating boss taunts started by CountLimitTime before leaving the failed
        // boss.
        CancelInvoke("DoSpeakBossFail");
        AClientApis.SendMapChangeEvent();
    }

    void ClickHeroSelect()
    {
        // The cast assumes CreateUI returns a UI_HeroSelect for this enum value.
        UI_HeroSelect uiHs = (UI_HeroSelect)Factory_UI.CreateUI(ENUM_UI.HeroSelect);
        if(isUseHeroGuide)
        {
            uiHs.isNeedGuide = true;
            isUseHeroGuide = false;
        }
    }

    void ShootBoxHide()
    {
        btnShoot.SetActive(true);
    }

    void OnGestureCallBack(GestureType gType)
    {
        // DownSwap does nothing. Left and right swipes settle a pending reward with true or false
        // only while one is being created. UpSwap fires the skill shot, and Tap shoots.
        if (gType == GestureType.DownSwap)
        {
        }
        else if (gType == GestureType.LeftSwap)
        {
            if (StaticFuns.RewardCL.isCreatingReward)
                StaticFuns.RewardCL. DoRealReward(true);
        }
        else if (gType == GestureType.RightSwap)
        {
            if (StaticFuns.RewardCL.isCreatingReward)
                StaticFuns.RewardCL.DoRealReward(false);
        }
        else if (gType == GestureType.UpSwap)
        {
            ClickYanbao();
        }
        else if (gType == GestureType.Tap)
        {
            OnShoot();
        }
    }
    void OnShoot()
    {
        // The idle counter is reset before any check, so even a tap that cannot shoot counts as
        // activity for passive gold.
        mShootRecord = 0;
        if(BoxTime.Instance != null && BoxTime.Instance.isWaitingForRun)
        {
            BoxTime.Instance.RealShow();
        }

        // Normal mode. Each shot costs one gold, and the coin type follows the hero state after
        // CheackHeroSkillState. In any other state no coin is made and no gold is spent, but
        // curChapterCostGold is still incremented.
        if (IsNeedPick == false)
        {
            if (AGameClient.Instance.myAvatar.Gold > 0)
            {
                
                //进入发射状态
                HeroEntity.Instance.CheackHeroSkillState();
                AudioManager.Instance.PlayAudio("Music/shoot", AudioType.SOUND, null, false, 0.2f, false);
                if (HeroEntity.Instance.mHeroState == ENUM_HeroState.Normal)
                {
                    
                    StaticFuns.CreateShootGold(force);
                    AClientApis.AddGold(-1);
                      
                }
                else if (HeroEntity.Instance.mHeroState == ENUM_HeroState.CoinSmall)
                {
                    StaticFuns.CreateShootSmallGold(force);
                    AClientApis.AddGold(-1);
                }
                AGameClient.Instance.myAvatar.curChapterCostGold++;
            }
            else
            {
                // Out of gold: the dialog appears only when payment is allowed. The game is
                // paused, and the text depends on whether at least 18 diamonds remain. Both texts
                // lead to ClickShop or CancleGotoShop.
                if(ParamDefs.CanShowPay)
                {
                    StaticFuns.PauseGame(false);
                    if (AGameClient.Instance.myAvatar.Diamond >= 18)
                    {
                        StaticFuns.CreateTwoTip(Localization.Get("HadEnoughDiamond"), this, "ClickShop", string.Empty, string.Empty, true, "CancleGotoShop");
                    }
                    else
                    {
                        StaticFuns.CreateTwoTip(Localization.Get("NotEnoughGold"), this, "ClickShop", string.Empty, string.Empty, true, "CancleGotoShop");
                    }
                }

                

            }
        }
        else
        {
            // Pick mode casts a ray from the main camera through the pointer. A hit on a Coin or
            // RewardBox ends pick mode and sends that object to PickUpMonster. Any other hit makes
            // the monster complain, and a miss leaves pick mode on.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                Debug.DrawLine(ray.origin, hit.point);
                GameObject gameObj = hit.collider.gameObject;
                if (gameObj.tag == "Coin" || gameObj.tag == "RewardBox")
                {
                    DebugHelper.Log("pick up!");
                    IsNeedPick = false;
                    PickUpMonster.Instance.pickMonsterMove(gameObj);
                }
                else
                {
                    PickUpMonster.Instance.Speak(Localization.Get("PickUpMonster1"), 3f);
                    AudioManager.Instance.PlayAudio("Music/error", AudioType.SOUND, null, false, 1, false);
                }
            }
        }

    }

    void CallBackGoldChange(EventBase eb)
    {
        lBGold.text = AGameClient.Instance.myAvatar.Gold.ToString();
    }

    void CallBackDiamondChange(EventBase eb)
    {
        lbDiamond.text = AGameClient.Instance.myAvatar.Diamond.ToString();
    }

    void CallBackMapSliderChange(EventBase eb)
    {
        // Only a normal level at full progress reacts. The first time, while btnRechallage is
        // still hidden, the boss tip shows and either the chapter-1 level-bar guide runs or
        // BossShow opens after 2 seconds. Once the button is visible, later updates skip the tip.
        normalSlider.value = AGameClient.Instance.mapComponent.Percentage;
        if(!Level_Normal.Instance.levelModel.isBossLevel)
        {
            if (normalSlider.value >= 1)
            {
                if (!btnRechallage.activeSelf)
                {
                    ShowTopTips(Localization.Get("EnterBossLevel"));
                    if (GuideMgr.Instance != null
                        && AClientApis.GetCurChapter() == 1 &&  !GuideMgr.Instance.isGuideFinish("Guide_LevelBar"))
                    {
                        GuideMgr.Instance.LevelBarGuide();
                    }
                    else
                    {
                        Invoke("ClickBtnReChallengeBoss",2);
                    }
                    
                }

                btnRechallage.SetActive(true);
            }
        }
        RefreshTaskColor();
    }
    void CallBackExpChange(EventBase eb)
    {
        // The event value is an int array of level, experience and maximum experience. For
        // example, {3, 45, 90} shows "LV.3" and "45/90" and fills the bar to 0.5.
        int[] infos = (int[])eb.eventValue;
        lbLevel.text = "LV." + infos[0];
        lbExp.text = infos[1] + "/" + infos[2];
        slExp.value = infos[1] / (float)infos[2]; ;
        RefreshExpColor();
    }

    public void CallBackLevelChange(EventBase eb)
    {

        // Level is read after the change, so Level - 1 == 1 means the avatar has just reached
        // level 2. If the experience guide is unfinished, the guide runs and the bar is shown full
        // at 10/10 instead of the celebration.
        if((AGameClient.Instance.myAvatar.Level -1) == 1 && !GuideMgr.Instance.isGuideFinish("Guide_Exp"))
        {
            isExpGuideing = true;
            GuideMgr.Instance.ExpGuide();
            lbExp.text = 10 + "/" + 10;
            slExp.value = 1;
            RefreshExpColor();
        }
        else
        {
            //升级特效
            GameObject gobjLVUPEff = Factory_Objs.CreateEffect("FireworksEffect");
            gobjLVUPEff.SetActive(true);
            gobjLVUPEff.transform.localPosition = new Vector3(0, 4, 0);
            //升级提示
            GameObject uiLvUp = ObjPools.GetUIInstanceByName("P_LevelUp");
            // The pooled level-up label is parented under mTrBottom and placed 500 units above its
            // origin.
            uiLvUp.transform.parent = mTrBottom.transform;
            uiLvUp.transform.localPosition = new Vector3(0, 500, 0);
            uiLvUp.SetActive(true);
            //帮助玩家选择下一个技能
            int lvIndex = AGameClient.Instance.myAvatar.Level -1;
            // A free skill is chosen by (Level - 1) % 5: 1 coin vibrate, 2 push, 3 a 20-coin drop
            // at (0, 9, -6), 4 rose wall, 0 pick-up. For example, level 7 gives 6 % 5 = 1 (coin
            // vibrate), and level 6 gives 5 % 5 = 0 (pick-up).
            if (lvIndex % 5 == 1)
            {
                StaticFuns.Skill_CoinVibrate();
            }
            else if (lvIndex % 5 == 2)
            {
                StaticFuns.Skill_PushBoxLong();
            }
            else if (lvIndex % 5 == 3)
            {

                Level_Normal.Instance.AddGods(new Vector3(0, 9, -6), 20);

            }
            else if (lvIndex % 5 == 4)
            {
                StaticFuns.Skill_RoseWall();
            }
            else if (lvIndex % 5 == 0)
            {
                //free the pick up if have
                if (PickUpMonster.Instance != null)
                {
                    // While a pick-up is already active, an extra PickMonster item is granted
                    // instead of starting a second one.
                    AClientApis.AddItem((int)ENUM_Item.PickMonster,1);
                }
                else
                {
                    StaticFuns.Skill_PickUpMonster();
                }
            }
            RefreshDPS();
        }
      
    }

    void CallBackMapChange(EventBase eb)
    {
        // Any running boss countdown stops here; RefreshUIAfterInitMonster decides whether to
        // start it again for the new map.
        CancelInvoke("CountLimitTime");

		
        RefAllItemNumTxt();
        RefGuanqiaSlider();
        RefChaptertxt();
		
		
        // Features unlock by chapter: the zhuanpan label from 7, which this method never hides
        // again; video, rank and shequ from 3; the YJ button from 5. Each still depends on its
        // ParamDefs flag where one is checked.
        if(AClientApis.GetCurChapter() >= 7)
        {
            lbRewardZhuanpan.gameObject.SetActive(true);
        }
        
        // If the skip-boss confirmation is still open, it is found by its text, closed, and the
        // game it paused is resumed.
        if(UI_Tishi.Instance != null && UI_Tishi.Instance.lbContent.text == Localization.Get("escape"))
        {
            UI_Tishi.Instance.OnCloseUI();
            StaticFuns.ResumGame();
        }
        // Below map level 6 the hero-select button stays visible, but its collider is disabled so
        // it cannot be clicked.
        if(AClientApis.MapCompt.Level >= 6)
        {
            btnHeroSelect.SetActive(true);
            btnHeroSelect.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            btnHeroSelect.SetActive(true); ;
            btnHeroSelect.GetComponent<BoxCollider>().enabled = false;
        }
        if (AClientApis.GetCurChapter() >= 3)
        {
            if (ParamDefs.CanShowVedioAd)
            {
                btnVedio.SetActive(true);
            }
            btnRank.SetActive(true);

            btnShequ.SetActive(true);
        }
        else
        {
            btnVedio.SetActive(false);
            btnRank.SetActive(false);
            btnShequ.SetActive(false);
        }
		
		if(AClientApis.GetCurChapter() >= 5)
		{
            if(ParamDefs.CanShowYJ)
            {
                YJBtn.gameObject.SetActive(true);
                // This only shows the free label; it never hides it when spins or the wait change.
                if(AGameClient.Instance.myAvatar.Yaojiangnum > 0 && StaticFuns.GetRemainFreeYJSecond() == 0)
                {
                    lbyaojiangmianfei.gameObject.SetActive(true);
                }
            }
            else
            {
                YJBtn.gameObject.SetActive(false);
                lbyaojiangmianfei.gameObject.SetActive(false);
            }
		}
		else
		{
			YJBtn.gameObject.SetActive(false);
            lbyaojiangmianfei.gameObject.SetActive(false);
		}





        StaticFuns.JudgeBossAttack();
    }
    void CallBackHaveSevenReward(EventBase eb)
    {
          Factory_UI.CreateUI(ENUM_UI.Qiantian);
    }

    void CallBackHaveOffCoin(EventBase eb)
    {
		Factory_UI.CreateUI(ENUM_UI.Gonggao);
    }

    void CallBackItemChange(EventBase eb)
    {
        RefAllItemNumTxt();
    }
    /// <summary>
    /// The DPS-down marker shows whenever the map has a SubDps buff and hides otherwise.
    /// </summary>
    public void RefreshDPS()
    {
        lBDPS.text = "DPS:" + AGameClient.Instance.myAvatar.RealATK;
        if(AGameClient.Instance.mapComponent.GetBuff((int)CoinBuffType.SubDps) != null)
        {
            Instance.dpsDown.SetActive(true);
        }
        else
        {
            Instance.dpsDown.SetActive(false);

        }
    }

    void  RefChaptertxt()
    {
        lbchapter.text = "" + AClientApis.GetCurChapter();
        if(AClientApis.isBossLevel())
        {
            lblevelTip.text = Localization.Get("BossLv");
            lblevelTip.effectStyle = UILabel.Effect.Outline8;
            lblevelTip.GetComponent<TweenAlpha>().enabled = true;
        }
        else
        {
            // The normal branch stops the alpha tween and sets alpha back to 1, so the label is
            // not left half faded after a boss level.
            lblevelTip.text = Localization.Get("NoramlLv");
            lblevelTip.effectStyle = UILabel.Effect.None;
            lblevelTip.alpha = 1;
            lblevelTip.GetComponent<TweenAlpha>().enabled = false;
        }
            
    }
    void RefGuanqiaSlider()
    {
        // Loads the stored boss time and shows it through the LastTime format string. Boss levels
        // swap the normal progress slider for the boss slider.
        lastTime = AGameClient.Instance.mapComponent.lastTime;
        lbLastTime.text = string.Format(Localization.Get("LastTime"), lastTime);
        if (AClientApis.isBossLevel())
        {
            normalSlider.gameObject.SetActive(false);
            bossSliderObj.SetActive(true);
        }
        else
        {
            normalSlider.gameObject.SetActive(true);
            bossSliderObj.SetActive(false);
        }
    }

    void RefSkipAndRechallenge()
    {
        LevelModel levelModel = Level_Normal.Instance.levelModel;
        // The rechallenge button follows map progress: it shows only at full progress. The skip
        // button shows only on boss levels.
        if (normalSlider.value >= 1 )
        {
            btnRechallage.SetActive(true);
        }
        else
        {
            btnRechallage.SetActive(false);
        }
        if (AClientApis.isBossLevel())
        {
            btnSkip.SetActive(true);
        }
        else
        {
            btnSkip.SetActive(false);
        }
    }

    public void RefreshUIAfterInitMonster()
    {
        // Only acts when boss time remains on a boss level. An already running countdown is
        // cancelled; otherwise one starts immediately and repeats every second. The skip and
        // rechallenge buttons are refreshed in every case.
        if (lastTime > 0 && AClientApis.isBossLevel())
        {
            if (IsInvoking("CountLimitTime"))
            {
                CancelInvoke("CountLimitTime");
            }
            else
            {
                InvokeRepeating("CountLimitTime", 0, 1);
            }
        }
        RefSkipAndRechallenge();
    }

    void CountLimitTime()
    {
        // Ticks are skipped while the game is paused, so paused time never counts against the
        // boss.
        if (StaticFuns.isPause)
            return;
        lastTime--;
        // Written back so the remaining time survives a reload of the map component.
        AGameClient.Instance.mapComponent.lastTime = lastTime;
        lbLastTime.text = string.Format(Localization.Get("LastTime"), lastTime);
        // At zero, the map drops one level (for example, level 10 goes to GotoMap(9, true)). The
        // fail UI and sounds play, the living monsters are captured, and they taunt every 8
        // seconds until ClickBtnFail cancels them. The reason logged is "Skip" if btnSkip is
        // hidden, "NoGold" if gold is 0, and otherwise "TimeOver".
        if (lastTime <= 0)
        {
            lbLastTime.text = Localization.Get("BossFailTip"); 
            CancelInvoke("CountLimitTime");
            int endLevel = AGameClient.Instance.mapComponent.Level-1;
            AClientApis.GotoMap(endLevel,true);
            AudioManager.Instance.PlayAudio("Music/fail", AudioType.SOUND, null, false, 1, false);
            Factory_UI.CreateUI(ENUM_UI.Fail);
            Invoke("PlayFailSound", 3);
            mes = StaticFuns.GetAllLifeMonster();
            InvokeRepeating("DoSpeakBossFail", 0, 8);
            if(!btnSkip.activeSelf)
            {
                TalkingDataMgr.FailChapter(AClientApis.GetCurChapter(), "Skip");
            }else if(AGameClient.Instance.myAvatar.Gold == 0)
            {
                TalkingDataMgr.FailChapter(AClientApis.GetCurChapter(), "NoGold");
                
            }
            else
            {
                TalkingDataMgr.FailChapter(AClientApis.GetCurChapter(), "TimeOver");
            }
        }
    }

    void PlayFailSound()
    {
        AudioManager.Instance.PlayAudio("Music/hee2", AudioType.SOUND, null, false, 1, false);
    }
    /// <summary>
    /// Monsters alive when the boss timer ran out; DoSpeakBossFail skips entries that have since
    /// become null.
    /// </summary>
    List<MonsterEntity> mes;
    void DoSpeakBossFail()
    {
        string bossFailStr = Localization.Get("BossFail");
       
        // One line is picked at random per call, and every monster says that same line. The int
        // overload of Random.Range excludes its upper bound, so the index stays inside the array.
        // The [ffff00]…[-] wrapper is NGUI colour markup for yellow.
        string[] txts = StaticFuns.GetStringArrFromStr(bossFailStr);
        string curStr = string.Empty;
       
        if (txts.Length > 0)
        {
            int index = UnityEngine.Random.Range(0, txts.Length);
            curStr = txts[index];
        }

        if (mes != null && mes.Count > 0)
        {
            for (int i = 0; i < mes.Count; i++)
            {
                if (mes[i] != null )
                {
                    mes[i].Speak("[ffff00]" + curStr + "[-]", 3f);
                }
            }
        }        
    }

    public void CreateCoinLabTxt(Vector3 v3, string str, bool isExp = false)
    {
        GameObject obj = ObjPools.GetUIInstanceByName("P_hintLB");
        // The world point is turned into a screen point and assigned as a world position under
        // mTrBottom. Then only the local x is clamped to ±220, and clamping also zeroes y and z.
        // For example, a local x of 300 becomes (220, 0, 0).
        Vector2 v2 = TransHelper.TranslateWorldPosToScreenPos(v3);
        obj.transform.parent = mTrBottom.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.position = v2;
        if (obj.transform.localPosition.x < -220)
        {
            obj.transform.localPosition = new Vector3(-220, 0, 0);
        }
        else if (obj.transform.localPosition.x > 220)
        {
            obj.transform.localPosition = new Vector3(220, 0, 0);
        }
        DestroyLb desObj = obj.GetComponent<DestroyLb>();
        // The start position is recorded after clamping, so the float-up animation begins at the
        // clamped spot.
        desObj.startLocalPos = obj.transform.localPosition;  //记住开始的位置
        desObj.lb.text = str;
        if (isExp)
        {
            desObj.PlayAniLbByExp();
        }
        else
        {
            desObj.PlayAniLb();
        }
        

        obj.layer = LayerMask.NameToLayer("UI");
        obj.SetActive(true);
    }

    public void CreateBoxCoinLabTxt(Vector3 v3, string str)
    {
        GameObject obj = ObjPools.GetUIInstanceByName("P_hintLB");
        Vector2 v2 = TransHelper.TranslateWorldPosToScreenPos(v3);
        obj.transform.parent = mTrBottom.transform;
        obj.transform.localScale = Vector3.one;
        // Unlike CreateCoinLabTxt, there is no clamping. The box-gold animation is used, and depth
        // 1000 draws the label above other widgets.
        obj.transform.position = v2;
        DestroyLb desObj = obj.GetComponent<DestroyLb>();
        desObj.startLocalPos = obj.transform.localPosition;  //记住开始的位置
        desObj.PlayAniLbByBoxGold();

        desObj.lb.text = str;
        desObj.lb.depth = 1000;

        obj.layer = LayerMask.NameToLayer("UI");
        obj.SetActive(true);
    }

    public void CreateRewardCircleLabTxt(Vector3 v3, string str)
    {
        // Same as CreateBoxCoinLabTxt, but it takes the P_reardLB prefab from the pool.
        GameObject obj = ObjPools.GetUIInstanceByName("P_reardLB");
        Vector2 v2 = TransHelper.TranslateWorldPosToScreenPos(v3);
        obj.transform.parent = mTrBottom.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.position = v2;
        DestroyLb desObj = obj.GetComponent<DestroyLb>();
        desObj.startLocalPos = obj.transform.localPosition;  //记住开始的位置
        desObj.PlayAniLbByBoxGold();

        desObj.lb.text = str;
        desObj.lb.depth = 1000;

        obj.layer = LayerMask.NameToLayer("UI");
        obj.SetActive(true);
    }

   
    /// <summary>
    /// 持续没有射击，产生金币
    /// </summary>
    void CheackCoinNum()
    {
        // Adds 40 idle points per call while the counter is at most 300; a tap in OnShoot resets
        // it.
        if(mShootRecord <= 300)
        {
            mShootRecord += 40;
        }

        // A 20-coin drop happens only while fewer than 20 coins and gifts are in the scene and
        // fewer than 3 drops have happened on this level.
        if (Data_SceneObjs.Instance.GoldTransform.childCount + Data_SceneObjs.Instance.GiftTransform.childCount < 20
            && AGameClient.Instance.myAvatar.GoldRainCurLevelNum < 3)
        {
            AGameClient.Instance.myAvatar.GoldRainCurLevelNum++;
            Level_Normal.Instance.AddGods(new Vector3(0, 9, -5), 20);
        }

        // With 20 gold or less and the hint hidden, the hint moves onto the button of one randomly
        // chosen owned item. If no item is owned, the item shake starts instead. When the hint is
        // already showing, it is hidden.
        if (AGameClient.Instance.myAvatar.Gold <= 20 && !itemTipObj.activeSelf)
        {
            ItemInfo item =AClientApis.RandomOneOwneredItem();
            if (item != null)
            {
                Transform parent = null;
                switch (item.id)
                {
                    case (int)ENUM_Item.WallUp:
                        parent = btnRoseWall.transform;
                        break;
                    case (int)ENUM_Item.PickMonster:
                        parent = btnPickUpMonster.transform;
                        break;
                    case (int)ENUM_Item.PushLong:
                        parent = btnPushLong.transform;
                        break;
                    case (int)ENUM_Item.Vibration:
                        parent = btnZhendong.transform;
                        break;
                }

                if (parent != null)
                {

                    itemTipObj.transform.parent = parent;
                    itemTipObj.transform.localPosition = Vector3.zero;
                    itemTipObj.SetActive(true);
                }

            }
            else
            {
                itemShake.enabled = true;
            }
            
        }
        else if (itemTipObj.activeSelf)
        {
            itemTipObj.SetActive(false);
        }

    }

    /// <summary>
    /// 刷新技能图标数量显示
    /// </summary>
    /// <param name="type"></param>
    void RefItemCountByType( ENUM_Item type)
    {
        // Each call also hides the item hint and stops the shake, so using an item or any
        // item-change event clears them.
        switch(type)
        {
            case ENUM_Item.Vibration:
                lbZhendong.text = AClientApis.GetItem((int)type).count.ToString();
                break;
            case ENUM_Item.PushLong:
                lbPushLong.text = AClientApis.GetItem((int)type).count.ToString();
                break;
            case ENUM_Item.WallUp:
                lbRoseWall.text = AClientApis.GetItem((int)type).count.ToString();
                break;
            case ENUM_Item.PickMonster:
                lbPickUpMonster.text = AClientApis.GetItem((int)type).count.ToString();
                break;
        }
            itemTipObj.SetActive(false);
            itemShake.enabled = false;
    }

    /// <summary>
    /// 刷新图标显示
    /// </summary>
    void RefAllItemNumTxt()
    {
        RefItemCountByType(ENUM_Item.Vibration);
        RefItemCountByType(ENUM_Item.PushLong);
        RefItemCountByType(ENUM_Item.WallUp);
        RefItemCountByType(ENUM_Item.PickMonster);
    }


    /// <summary>
    /// 根据时间增加金币
    /// </summary>
    void CoinAddbySecond()
    {
        // Free-spin countdown: the label appears on the tick where mYjFreeSecond first exceeds
        // mNeedYjSecond, and only if the YJ button is visible.
        if(isNeedRecordYJSecond)
        {
            mYjFreeSecond++;
            if (mYjFreeSecond > mNeedYjSecond)
            {
                isNeedRecordYJSecond = false;
                if (YJBtn.activeSelf)
                    lbyaojiangmianfei.gameObject.SetActive(true);
            }
        }


        // While the player is idle (300 or more), the countdown is held full and no gold is paid.
        // Otherwise one coin is paid every AddCoinSecond ticks; with 60, that is one gold a
        // minute.
        if (mShootRecord >= 300)
        {
            recordAddTime = StaticFuns.AddCoinSecond;
            return;
        }
        recordAddTime--;
        lbAddCoinSecond.text = recordAddTime.ToString();
        if (recordAddTime <= 0)
        {
            recordAddTime = StaticFuns.AddCoinSecond;
            AClientApis.AddGold(1);
        }
        
    }


    public void HeroHeadAndNameChange(int id)
    {
		// Only id 2 gets the hero2 head, name and orange colour. Every other id, including 1 and
		// 3, shows hero1 in cyan.
		switch(id)
		{
			case 1:
				spHeroHead.spriteName = "hero1";
				lbHeroName.text = Localization.Get("Hero1Name");
                lbHeroName.color = new Color(0f, 1f, 1f);
				break;
			case 2:
				spHeroHead.spriteName = "hero2";
				lbHeroName.text = Localization.Get("Hero2Name");
                lbHeroName.color = new Color(1f, 0.683f, 0f);
				break;
			case 3:
				spHeroHead.spriteName = "hero1";
				lbHeroName.text = Localization.Get("Hero1Name");
                lbHeroName.color = new Color(0f, 1f, 1f);
				break;
			default:
				spHeroHead.spriteName = "hero1";
				lbHeroName.text = Localization.Get("Hero1Name");
                lbHeroName.color = new Color(0f, 1f, 1f);
				break;
		}
    }

    /// <summary>
    /// Free-spin wait state, filled in Start and counted by CoinAddbySecond.
    /// </summary>
    public bool isNeedRecordYJSecond = false;
    public int mYjFreeSecond;
    public int mNeedYjSecond;

    public void ClickYanbaoBtn()
    {
        // Does not fire the skill. It only shows the hand-move hint, vertical mode, while the
        // skill is available; the shot itself comes from an up-swipe through ClickYanbao.
        if (!HeroEntity.Instance.CanFreeHeroSkill())
            return;
        if (!mHandMove.gameObject.activeSelf)
        {
            mHandMove.isRightAndLeft = false;
            mHandMove.gameObject.SetActive(true);
        }

    }
    public void ClickYanbao()
    {
        // Unlike OnShoot, this shot costs no gold. If the hero state is neither Normal nor
        // CoinSmall, no coin is made and no effect is attached.
        if (!HeroEntity.Instance.CanFreeHeroSkill())
            return;
        HeroEntity.Instance.FashiSkillShoot();
        GoldEntity goldEn = null;
        AudioManager.Instance.PlayAudio("Music/shoot", AudioType.SOUND, null, false, 0.2f, false);
        if (HeroEntity.Instance.mHeroState == ENUM_HeroState.Normal)
        {

            goldEn = StaticFuns.CreateShootGold(force);

        }
        else if (HeroEntity.Instance.mHeroState == ENUM_HeroState.CoinSmall)
        {
            goldEn = StaticFuns.CreateShootSmallGold(force);
        }
        if (goldEn != null)
        {
            // Marks the coin as a Yanbao shot and attaches the FXyanbao effect at its centre,
            // tilted -80 degrees about x.
            goldEn.CoinType = CoinSkillType.Yanbao;
            GameObject fxGo = ObjPools.GetEffectInstanceByName("FXyanbao");
            fxGo.transform.parent = goldEn.transform;
            fxGo.transform.localPosition = Vector3.zero;
            fxGo.transform.localRotation = Quaternion.Euler(new Vector3(-80, 0, 0));
            fxGo.SetActive(true);
        }
    }

    void GoGridAppWall()
    {
        ADMgr.ShowGridWall();
        // The button stays hidden until ShowGridAppBtn shows it and replays its tween on the next
        // repeat.
        gridAppWallTw.gameObject.SetActive(false);
    }

	void GoYJ()
	{
		Factory_UI.CreateUI(ENUM_UI.YaoJiang);
	}

    void GOVIP()
    {
        Factory_UI.CreateUI(ENUM_UI.VIP);
    }
    void ShowGridAppBtn()
    {
        gridAppWallTw.gameObject.SetActive(true);
        gridAppWallTw.ResetToBeginning();
        gridAppWallTw.Play();
    }

    void RefreshExpColor()
    {
        // Red runs from 0.53 at an empty bar to 0.93 at a full one, with blue fixed at 1. For
        // example, a value of 0.5 gives a red of 0.73.
        slExp.foregroundWidget.color = new Color((0.53F + (slExp.value * 0.4f)), 0f, 1);
    }
    void RefreshTaskColor()
    {
        // Green falls from 1 at 0 progress to 0.16 at full progress, with red fixed at 1, so the
        // bar turns from yellow towards red. For example, 0.5 gives a green of 0.58. The colour
        // tween runs only at full progress.
        normalSlider.foregroundWidget.color = new Color(1,(1 - normalSlider.value) * 0.84F + 0.16F,0);
        if (normalSlider.value >= 1)
        {
            taNormalSlider.enabled = true;
        }
        else
        {
            taNormalSlider.enabled = false;
        }
    }

    void ShowOffDayRewardTip()
    {
		
		// Grants 200 gold through the reward animation when one exists; otherwise the gold is
		// added directly.
		if(BossRewardAniLogic.Instance != null)
		{
			BossRewardAniLogic.Instance.AddShowItem(1,200);
			BossRewardAniLogic.Instance.StartRewardAni();
		}
		else
		{
		    AClientApis.AddGold(200);
		}
    }


    public void Invoke_BossRob(float startTime, float Rtime)
    {
        // The guard keeps repeated calls from stacking several boss-rob timers.
        if (!IsInvoking("BossRobStart"))
        {
            InvokeRepeating("BossRobStart", startTime, Rtime);
        }
    }

    public void EndBossRob()
    {
        // Cancels both the repeating check and a delayed real start that is still pending.
        if (IsInvoking("BossRobStart"))
        {
            CancelInvoke("BossRobStart");
        }
        if(IsInvoking("RealBossRobStart"))
        {
            CancelInvoke("RealBossRobStart");
        }
    }
    void BossRobStart()
    {
        // Skipped while a boss rob is already running. Otherwise music is unmuted, the heartbeat
        // loops, and the real rob starts 4 seconds later.
        if (BossRobLogic.Instance != null)
        {
            return;
        }
        AudioManager.Instance.MuteMusic(false);

        AudioManager.Instance.PlayAudio("Music/HeartBeat", AudioType.MUSIC, null, true, 1f, true);
        Invoke("RealBossRobStart", 4);
    }

    void RealBossRobStart()
    {
        StaticFuns.BoosRob();
    }

   
    /// <summary>
    /// The null default lets the same method serve as the EventPayMoney handler and as a direct
    /// call from Start.
    /// </summary>
    void RefreshVIP(EventBase eb = null)
    {
        if(ParamDefs.CanShowPay)
        {
            spVip.gameObject.SetActive(true);
        }
        else
        {
            spVip.gameObject.SetActive(false);
        }
        lbVip.text = StaticFuns.CurVIPLv.ToString();
    }

    void CallBackVipUp(EventBase eb =null)
    {
        // The event value is "previous#new" VIP level. Spins grow by the difference in per-level
        // bonus: if level 2 granted 3 and level 4 grants 5, the string "2#4" adds 2.
        string[] strArr = eb.eventValue.ToString().Split('#');
        int preLv = Convert.ToInt32(strArr[0]);
        int upLv = Convert.ToInt32(strArr[1]);
        AGameClient.Instance.myAvatar.Yaojiangnum +=  StaticFuns.GetVipYjAddNumByLevel(upLv) - StaticFuns.GetVipYjAddNumByLevel(preLv);
    }


}
