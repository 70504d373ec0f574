/*
 * Static helpers that wire input on UI GameObjects. The Reg_Btn overloads add a UIButtonMessage
 * that sends the named method to the source's GameObject. Reg_BtnWithParam adds a CommonClick,
 * which hands a string and the clicked object to a delegate. The long-press helpers add a
 * LongPress with the same target and method name. Every call adds a fresh component, so
 * registering twice on one object stacks two components.
 */
using UnityEngine;

public class UI_Event : MonoBehaviour
{
	//注册按钮消息
	public static void Reg_Btn(string ObjName, Transform parent, MonoBehaviour sour , string FunName)
	{
		// Finds the button by name under parent. When nothing matches, nothing is registered and
		// no error is raised.
		Transform tran = TransHelper.FindInChild(parent, ObjName);
		if (null != tran)
		{
			UIButtonMessage tButtonMessage = tran.gameObject.AddComponent<UIButtonMessage>();
			tButtonMessage.target = sour.gameObject;
			tButtonMessage.functionName = FunName;
		}
	}
	
	public static void Reg_Btn(GameObject obj, MonoBehaviour sour , string FunName)
	{
		// A null source skips registration without an error.
		if( null != sour)
		{
			UIButtonMessage tButtonMessage = obj.AddComponent<UIButtonMessage>();
			tButtonMessage.target = sour.gameObject;
			tButtonMessage.functionName = FunName;
		}
	}

	public static void Reg_Btn(GameObject obj, MonoBehaviour sour , string FunName ,UIButtonMessage.Trigger type)
	{
		if( null != sour)
		{
			UIButtonMessage tButtonMessage = obj.AddComponent<UIButtonMessage>();
			tButtonMessage.target = sour.gameObject;
			tButtonMessage.functionName = FunName;
			// The trigger selects which NGUI event fires the message. The other overloads keep the
			// component's default.
			tButtonMessage.trigger = type ;
		}
	}

	public static void Reg_BtnWithParam(GameObject obj, string sParam , CommonClick.delegateClick callBack)
	{
		// A null callBack is accepted; CommonClick then ignores the clicks.
		CommonClick tCommonClick = obj.AddComponent<CommonClick>();
		tCommonClick.RegistParam(sParam);
		tCommonClick.RegistClickDelegate(callBack);
	}

	public static void Reg_LongPressOnece(GameObject obj, MonoBehaviour sour , string FunName )
	{
		if( null != sour)
		{
			LongPress tLongPress = obj.AddComponent<LongPress>();
			tLongPress._target = sour.gameObject;
			tLongPress._functionName = FunName;
			// This differs from Reg_LongPress only in setting _Onece to true.
			tLongPress._Onece = true;
		}
	}

	public static void Reg_LongPress(GameObject obj, MonoBehaviour sour , string FunName )
	{
		if( null != sour)
		{
			LongPress tLongPress = obj.AddComponent<LongPress>();
			tLongPress._target = sour.gameObject;
			tLongPress._functionName = FunName;
			tLongPress._Onece = false;
		}
	}
}
