/*
 * Outfit selection screen for two heroes. Hero 1 is always usable, while hero 2 counts as owned
 * only when id 2 is in the avatar's hero list. Start checks ownership, shows the current hero
 * through UseHeroById, and wires either the normal buttons or, in guide mode, a single test
 * button. UseHeroById is the shared path that updates animators, labels, sprites and price icons,
 * switches and respawns the avatar's hero, and refreshes the gold UI's head and name. Buying hero
 * 2 spends 80 diamonds after a confirm dialog or hands off to the SDK. GetedFashi then records
 * ownership and refreshes any open instance.
 */
using UnityEngine;

public class UI_HeroSelect : UI_Base
{
	public Animator Hero1;
	public Animator Hero2;
	public UISprite btnHero1Use;
	public UILabel lbHero1Use;
	public UISprite btnHero2Use;
	public UILabel lbHero2Use;
	public GameObject btnHeroTestUse;
	public GameObject btnClose;
	public GameObject spDiamond;
	public GameObject spPay;
	//是否获得过时装
	private bool isHaveFashi = false;
	//只显示一张时装，点击直接使用,引导状态下
	public bool isNeedGuide = false;

    public GameGuideBtnEffect ef_texiao;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so GetedFashi refreshes the screen only while it is
	/// open.
	/// </summary>
	private static UI_HeroSelect instance = null;
	public static UI_HeroSelect Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
	
	void Start () 
	{
		// The scan stops at the first id 2. isHaveFashi must be set before InitLogic, because
		// UseHeroById reads it to label the second button as use or buy.
		foreach (int heroId in AGameClient.Instance.myAvatar.myHeroList)
		{
			//服装列表里面有此服装
			if(heroId == 2)
			{
				isHaveFashi = true;
				break;
			}
		}
		InitLogic ();
		// In guide mode the buy button and price icons are hidden, and the close button is not
		// wired until ClickHeroTestUse runs, so the player has to pick hero 2 first.
		if (isNeedGuide) 
		{
			btnHero2Use.gameObject.SetActive (false);
			spDiamond.SetActive (false);
			spPay.SetActive (false);
			btnHeroTestUse.SetActive(true);
			UI_Event.Reg_Btn(btnHeroTestUse.gameObject,this,"ClickHeroTestUse");
		} 
		else 
		{
			UI_Event.Reg_Btn(btnHero1Use.gameObject,this,"ClickUseHero1");
			UI_Event.Reg_Btn(btnHero2Use.gameObject,this,"ClickUseHero2");
			UI_Event.Reg_Btn(btnClose,this,"OnMyColseUI");
		}
	}

	/// <summary>
	/// 初始化遮罩里面的内容，需要判断当前的服装库里面有没有当前服装，然后在处理相应的逻辑
	/// </summary>
	void InitLogic()
	{
		UseHeroById (AGameClient.Instance.myAvatar.CurHeroId);

	}

	/// <summary>
	/// 点击第一个英雄按钮
	/// </summary>
	void ClickUseHero1()
	{
		// Reselecting the current hero does nothing.
		if(AGameClient.Instance.myAvatar.CurHeroId == 1)
		{
			return;
		}
		UseHeroById (1);
		//英雄引导
		if(isHaveFashi==false && GuideMgr.Instance!=null)
		{
			GuideMgr.Instance.SetGuideFinish("Guide_Hero1");
			GuideMgr.Instance.SetGuideFinish("Guide_Fashiyanbao");
			GuideMgr.Instance.SetGuideFinish("Guide_FashiOver");
			//检查所有的引导是否完成
			GuideMgr.Instance.CheackAllGuideIsOver();
		}
	}
	
	/// <summary>
	/// 点击第二个按钮
	/// </summary>
	void ClickUseHero2()
	{
		if(AGameClient.Instance.myAvatar.CurHeroId == 2)
		{
			return;
		}
		if(isHaveFashi == false)
		{
            // Without the pay channel, 80 diamonds buys the outfit through a two-button confirm
            // whose right button calls BuyFashiOk; with fewer diamonds, a tip offers the shop
            // instead. With the pay channel, the first hero-type shop entry goes to the SDK.
            if (!ParamDefs.CanShowPay)
            {
                if (AGameClient.Instance.myAvatar.Diamond < 80)
                {
                    StaticFuns.CreateTip(Localization.Get("NoEnounghDiamond"), this, "GotoShop");
                }
                else
                {
                    StaticFuns.CreateTwoTip(string.Format(Localization.Get("ExChangeTip"), 80, 1, Localization.Get("Hero2Name")), this, "BuyFashiOk", Localization.Get("Cancel"), Localization.Get("OK"), false, null);
                }
            }
            else
            {
                ShopData sd = Excel_Base<Excel_Shop>.Instance.GetShopListByType(ShopType.Hero)[0];
                Util_SDK.SDKBuy(sd.price, sd.description, sd.id.ToString());
            }
		}
		else
		{
			UseHeroById (2);
		}
	}
	/// <summary>
	/// 点击第二个按钮，引导时，仅有一张服装牌
	/// </summary>
	void ClickHeroTestUse()
	{
		if(AGameClient.Instance.myAvatar.CurHeroId == 2)
		{
			return;
		}
		UseHeroById (2);
		// Close is wired here rather than in Start, so the guided flow can only close after hero 2
		// is in use.
		UI_Event.Reg_Btn(btnClose,this,"OnMyColseUI");
		//去除引导特效,修改按钮文字和状态
		UILabel lb = btnHeroTestUse.transform.FindChild ("btn2_lb").GetComponent<UILabel> ();
		if(lb != null)
		{
			lb.text = Localization.Get ("yiqiyong");
		}
		GameObject spParticle = btnHeroTestUse.transform.FindChild ("UI_FX 1").gameObject;
		if (spParticle != null) 
		{
			spParticle.SetActive(false);
		}
		if (ef_texiao != null) 
		{
			// The guide effect moves under the close button, pointing the player there next.
			ef_texiao.transform.parent = btnClose.transform;
			ef_texiao.transform.localPosition = Vector3.one;
			ef_texiao.width = 80.0f;
			ef_texiao.higth = 70;
			ef_texiao.speed = 120;
			ef_texiao.mInitPosX = -40;
			ef_texiao.mInitPosY = 30;
			ef_texiao.gameObject.SetActive (true);		
		}
	}

	void GotoShop()
	{
        UI_Shop shop = (UI_Shop)Factory_UI.CreateUI(ENUM_UI.Shop, null);
        if (shop != null)
        {
            shop.SetDefaultIndex(0);
        }
	}

	/// <summary>
	/// 钻石购买时装后的回调
	/// </summary>
	void BuyFashiOk()
	{
		// The deduction happens only after confirmation. The balance check was already done in
		// ClickUseHero2.
		int costValue = 80;
		AClientApis.AddDiamond(-costValue);
		GetedFashi();
		TalkingDataMgr.BuyProduct("HeroFashi",1,costValue);
	}

	/// <summary>
	/// 刷新界面
	/// </summary>
	private void RefreshUI()
	{
		isHaveFashi = true;
		UseHeroById (2);
	}

	/// <summary>
	/// 购买时装服装后获得
	/// </summary>
	public static void GetedFashi()
	{
		// The Contains check keeps the list free of duplicate ids if this static method runs more
		// than once.
		if(!AGameClient.Instance.myAvatar.myHeroList.Contains(2))
		{
			AGameClient.Instance.myAvatar.myHeroList.Add(2);
		}
		if (Instance != null)
		{
			Instance.RefreshUI();
		}
	}

	/// <summary>
	/// 根据Id使用服装
	/// </summary>
	/// <param name="id">Identifier.</param>
	private void UseHeroById(int id)
	{
		// The selected hero's animator gets IdleRandom 1 and the other gets 0, then both replay
		// idleSelect. The hero is respawned only when the id differs from the current one, so the
		// first call from InitLogic changes only the visuals. Any id other than 1 or 2 changes
		// nothing here but still refreshes the gold UI.
		switch (id)
		{
			case 1:
				Hero1.SetInteger("IdleRandom",1);
				Hero1.Play("idleSelect");
				Hero2.SetInteger("IdleRandom",0);
				Hero2.Play("idleSelect");
				lbHero1Use.text = Localization.Get("yiqiyong");
				btnHero1Use.spriteName = "btn2";
				if(isHaveFashi)
				{
					lbHero2Use.text = Localization.Get("qiyong");
					btnHero2Use.spriteName = "btn1";
					spDiamond.SetActive(false);
					spPay.SetActive(false);
				}
				else
				{
					lbHero2Use.text = Localization.Get("goumai");
					btnHero2Use.spriteName = "btn1";
                    if (ParamDefs.CanShowPay)
                    {
                        spPay.SetActive(true);
                    }
                    else
                    {
                        spDiamond.SetActive(true);
                     
                    }
                    
				}
				if(AGameClient.Instance.myAvatar.CurHeroId != 1)
				{
					AGameClient.Instance.myAvatar.CurHeroId = 1;
					StaticFuns.CreateHero(AGameClient.Instance.myAvatar.CurHeroId);
				}
				if(UI_Gold.Instance.mHandMove.gameObject.activeSelf)
				{
					//隐藏手指
					UI_Gold.Instance.mHandMove.gameObject.SetActive(false);
				}
				break;
			case 2:
				Hero1.SetInteger("IdleRandom",0);
				Hero1.Play("idleSelect");
				Hero2.SetInteger("IdleRandom",1);
				Hero2.Play("idleSelect");
				lbHero1Use.text = Localization.Get("qiyong");
				btnHero1Use.spriteName = "btn1";
				lbHero2Use.text = Localization.Get("yiqiyong");
				btnHero2Use.spriteName = "btn2";
				spDiamond.SetActive(false);
				spPay.SetActive(false);
				if(AGameClient.Instance.myAvatar.CurHeroId != 2)
				{
					AGameClient.Instance.myAvatar.CurHeroId = 2;
					//引导状态时候，仅有一个按钮
					if(isNeedGuide)
					{
						Factory_Objs.CreateHeroById(id);
					}
					else
					{
						StaticFuns.CreateHero(AGameClient.Instance.myAvatar.CurHeroId);
					}

				}
				break;
		}
		if(UI_Gold.Instance != null)
		{
			UI_Gold.Instance.HeroHeadAndNameChange (AGameClient.Instance.myAvatar.CurHeroId);
		}
	}

	void OnMyColseUI()
	{
		OnCloseUI ();
		// Closing in guide mode clears the flag, marks the hero guide finished and resumes the
		// game.
		if (isNeedGuide == true) 
		{
			isNeedGuide = false;
			if (GuideMgr.Instance != null) 
			{
				GuideMgr.Instance.SetGuideFinish("Guide_Hero1");
			}
			StaticFuns.ResumGame();
		}
	}
}
