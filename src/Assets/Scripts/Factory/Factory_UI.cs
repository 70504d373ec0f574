using UnityEngine;

public class Factory_UI
{
	public Factory_UI()
	{
	}

	public static UI_Base CreateUI(EnumDefines.ENUM_UI ui_tag, UI_Base relyOn = null)
	{
		UI_Base uibase = Factory_UI.DoCreateUI(ui_tag);
		if (uibase == null)
		{
			return null;
		}
		if (null != relyOn)
		{
			relyOn.relyOnList.Add(uibase);
		}
		UI_ParentObj.OrderUI(uibase);
		return uibase;
	}

	public static UI_Base CreateUILua(int ui_tag, UI_Base relyOn = null)
	{
		UI_Base uibase = Factory_UI.DoCreateUI((EnumDefines.ENUM_UI)ui_tag);
		if (uibase == null)
		{
			return null;
		}
		if (null != relyOn)
		{
			relyOn.relyOnList.Add(uibase);
		}
		UI_ParentObj.OrderUI(uibase);
		return uibase;
	}

	private static UI_Base DoCreateUI(EnumDefines.ENUM_UI ui_tag)
	{
		if (null != UI_ParentObj.Instance)
		{
			UI_Base uIByTag = UI_ParentObj.Instance.GetUIByTag(ui_tag);
			if (null != uIByTag)
			{
				uIByTag.OnCloseUI();
			}
			switch (ui_tag)
			{
			case EnumDefines.ENUM_UI.Logo:
			{
				GameObject uIResources = ResourcesFactory.Instance.GetUIResources("UI_logo");
				uIResources = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources);
				return uIResources.GetComponent<UI_logo>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Loading:
			{
				GameObject uIResources2 = ResourcesFactory.Instance.GetUIResources("LoadingUI");
				uIResources2 = UnityEngine.Object.Instantiate(uIResources2) as GameObject;
				UnityEngine.Object.DontDestroyOnLoad(uIResources2);
				return uIResources2.GetComponent<UILoading>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Main:
			{
				GameObject uIResources3 = ResourcesFactory.Instance.GetUIResources("MainUI");
				uIResources3 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources3);
				return uIResources3.GetComponent<UI_Main>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Gold:
			{
				GameObject uIResources4 = ResourcesFactory.Instance.GetUIResources("GoldUI 1");
				uIResources4 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources4);
				return uIResources4.GetComponent<UI_Gold>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.TongGuanReward:
			{
				GameObject uIResources5 = ResourcesFactory.Instance.GetUIResources("UI_Tongguan");
				uIResources5 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources5);
				return uIResources5.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.LevelUpReward:
			{
				GameObject uIResources6 = ResourcesFactory.Instance.GetUIResources("UI_LevelUp");
				uIResources6 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources6);
				return uIResources6.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.SystemSet:
			{
				GameObject uIResources7 = ResourcesFactory.Instance.GetUIResources("UI_Set");
				uIResources7 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources7);
				return uIResources7.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Gonggao:
			{
				GameObject uIResources8 = ResourcesFactory.Instance.GetUIResources("UI_Gonggao");
				uIResources8 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources8);
				return uIResources8.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Shop:
			{
				if (!ParamDefs.CanShowPay)
				{
					return null;
				}
				GameObject uIResources9 = ResourcesFactory.Instance.GetUIResources("UI_Shop");
				uIResources9 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources9);
				return uIResources9.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Qiantian:
			{
				GameObject uIResources10 = ResourcesFactory.Instance.GetUIResources("UI_Qitian");
				uIResources10 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources10);
				return uIResources10.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Tishi:
			{
				GameObject uIResources11 = ResourcesFactory.Instance.GetUIResources("UI_Tishi");
				uIResources11 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources11);
				return uIResources11.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.DEBUG:
			{
				GameObject uIResources12 = ResourcesFactory.Instance.GetUIResources("UI_DeBug");
				uIResources12 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources12);
				return uIResources12.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Cover:
			{
				GameObject uIResources13 = ResourcesFactory.Instance.GetUIResources("UI_Cover");
				uIResources13 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources13);
				return uIResources13.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Rank:
			{
				GameObject uIResources14 = ResourcesFactory.Instance.GetUIResources("UI_Rank");
				uIResources14 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources14);
				return uIResources14.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.SelectRank:
			{
				GameObject uIResources15 = ResourcesFactory.Instance.GetUIResources("UI_SelectRank");
				uIResources15 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources15);
				return uIResources15.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Libao:
			{
				GameObject uIResources16 = ResourcesFactory.Instance.GetUIResources("UI_liBao");
				uIResources16 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources16);
				return uIResources16.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.HeroSelect:
			{
				GameObject uIResources17 = ResourcesFactory.Instance.GetUIResources("UI_HeroSelect");
				uIResources17 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources17);
				return uIResources17.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Task:
			{
				GameObject uIResources18 = ResourcesFactory.Instance.GetUIResources("UI_Task");
				uIResources18 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources18);
				return uIResources18.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Fail:
			{
				GameObject uIResources19 = ResourcesFactory.Instance.GetUIResources("UI_Fail");
				uIResources19 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources19);
				return uIResources19.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.ResetGame:
			{
				GameObject uIResources20 = ResourcesFactory.Instance.GetUIResources("UI_OldTips");
				uIResources20 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources20);
				return uIResources20.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.BossShow:
			{
				GameObject uIResources21 = ResourcesFactory.Instance.GetUIResources("UI_BossShow");
				uIResources21 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources21);
				return uIResources21.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.YaoJiang:
			{
				if (!ParamDefs.CanShowYJ)
				{
					return null;
				}
				GameObject uIResources22 = ResourcesFactory.Instance.GetUIResources("UI_YJ");
				uIResources22 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources22);
				return uIResources22.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.VIP:
			{
				if (!ParamDefs.CanShowPay)
				{
					return null;
				}
				GameObject uIResources23 = ResourcesFactory.Instance.GetUIResources("UI_VIP");
				uIResources23 = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uIResources23);
				return uIResources23.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			}
		}
		return null;
	}

	public static void ReverseUIMain()
	{
	}

	public static void CloseUI(EnumDefines.ENUM_UI ui_tag)
	{
		UI_ParentObj instance = UI_ParentObj.Instance;
		if (instance != null)
		{
			UI_Base uIByTag = instance.GetUIByTag(ui_tag);
			if (uIByTag != null)
			{
				uIByTag.OnCloseUI();
			}
		}
	}

}
