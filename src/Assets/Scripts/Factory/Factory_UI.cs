/*
 * Builds NGUI screens by tag. CreateUI and CreateUILua both go through DoCreateUI, which first
 * closes any screen already registered under the same tag on the UI_ParentObj singleton. It then
 * loads that tag's prefab from ResourcesFactory, creates a copy and stamps the tag onto its
 * UI_Base component. After that the caller may link the new screen to a screen it relies on, and
 * UI_ParentObj.OrderUI is given the result. Nothing is created when UI_ParentObj.Instance is null,
 * when the tag has no case, or when a ParamDefs switch hides a screen.
 */
using UnityEngine;

public class Factory_UI
{
	public Factory_UI()
	{
	}

	/// <summary>
	/// Returns null without touching relyOn or OrderUI when creation fails. Otherwise the new
	/// screen is appended to relyOn.relyOnList if relyOn is given, and then passed to
	/// UI_ParentObj.OrderUI.
	/// </summary>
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

	/// <summary>
	/// Same steps as CreateUI, but the tag arrives as a plain int and is cast to ENUM_UI unchecked.
	/// An int with no matching case falls through DoCreateUI and yields null.
	/// </summary>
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

	/// <summary>
	/// Each case loads a named prefab and copies it. ResetTag writes the enum value as an int and
	/// returns the UI_Base that the caller receives, so every successful case returns that
	/// component rather than the GameObject.
	/// </summary>
	private static UI_Base DoCreateUI(EnumDefines.ENUM_UI ui_tag)
	{
		if (null != UI_ParentObj.Instance)
		{
			UI_Base uIByTag = UI_ParentObj.Instance.GetUIByTag(ui_tag);
			// Closing happens before the switch, so a same-tag screen is closed even when the case
			// below then returns null. For example, asking for Shop while CanShowPay is false
			// closes an open Shop and opens nothing.
			if (null != uIByTag)
			{
				uIByTag.OnCloseUI();
			}
			switch (ui_tag)
			{
			case EnumDefines.ENUM_UI.Logo:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_logo");
				// NGUITools.AddChild instantiates the prefab as a child of the UI_ParentObj
				// object, so the screen lives under that root; the local uiObj then refers to the
				// copy, not the prefab.
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_logo>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Loading:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("LoadingUI");
				// Loading is the one case not parented to UI_ParentObj: it is instantiated at the
				// scene root and marked DontDestroyOnLoad so it persists across scene loads.
				uiObj = UnityEngine.Object.Instantiate(uiObj) as GameObject;
				UnityEngine.Object.DontDestroyOnLoad(uiObj);
				return uiObj.GetComponent<UILoading>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Main:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("MainUI");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Main>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Gold:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("GoldUI 1");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Gold>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.TongGuanReward:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Tongguan");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				// GetComponent<UI_Base> also finds components of classes derived from UI_Base, so
				// prefabs whose script is a subclass still resolve here.
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.LevelUpReward:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_LevelUp");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.SystemSet:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Set");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Gonggao:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Gonggao");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Shop:
			{
				// Shop and VIP both depend on ParamDefs.CanShowPay; when it is false no object is
				// created and null propagates to CreateUI, which then skips relyOn and OrderUI.
				if (!ParamDefs.CanShowPay)
				{
					return null;
				}
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Shop");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Qiantian:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Qitian");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Tishi:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Tishi");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.DEBUG:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_DeBug");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Cover:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Cover");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Rank:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Rank");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.SelectRank:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_SelectRank");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Libao:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_liBao");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.HeroSelect:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_HeroSelect");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Task:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Task");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.Fail:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_Fail");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.ResetGame:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_OldTips");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.BossShow:
			{
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_BossShow");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.YaoJiang:
			{
				// YaoJiang has its own switch, ParamDefs.CanShowYJ, checked before any loading.
				if (!ParamDefs.CanShowYJ)
				{
					return null;
				}
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_YJ");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			case EnumDefines.ENUM_UI.VIP:
			{
				if (!ParamDefs.CanShowPay)
				{
					return null;
				}
				GameObject uiObj = ResourcesFactory.Instance.GetUIResources("UI_VIP");
				uiObj = NGUITools.AddChild(UI_ParentObj.Instance.gameObject, uiObj);
				return uiObj.GetComponent<UI_Base>().ResetTag((int)ui_tag);
			}
			}
		}
		// Reached when UI_ParentObj.Instance is null or the tag matches no case.
		return null;
	}

	public static void ReverseUIMain()
	{
	}

	/// <summary>
	/// Closes the screen registered under the tag on UI_ParentObj, and does nothing when the parent
	/// or the screen is missing.
	/// </summary>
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
