/*
 * Reusable prompt dialog with either one OK button or a left and right button pair. Each Init
 * method sets the text, shows the matching buttons and registers OnCloseUI on each visible button.
 * When both a target and a method name are given, it also registers the caller's callback on that
 * button. Awake and OnDestroy keep the static instance pointing at the live dialog.
 */
using UnityEngine;

public class UI_Tishi : UI_Base 
{
	public GameObject btnRight;
	public GameObject btnLeft;
	public UILabel lbContent;
	public GameObject btnOk;

	public static UI_Tishi mInstance = null;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	public static UI_Tishi Instance
	{
		get
		{
			return mInstance;
		}
	}

    /// <summary>
    /// 弹出提示界面。此方法用来弹出单个按钮的提示。
    /// </summary>
    /// <param name="_title">提示的内容</param>
    /// <param name="target">按钮监听的类</param>
    /// <param name="callBack">回调方法</param>
	public void InitWithOneBtn(string _title , MonoBehaviour target = null , string callBack = null)
	{
		lbContent.text = _title;
		btnLeft.SetActive (false);
		btnRight.SetActive (false);
		btnOk.SetActive (true);
		UI_Event.Reg_Btn (btnOk, this, "OnCloseUI");
		if (target != null && callBack != null) 
		{
			UI_Event.Reg_Btn(btnOk,target,callBack);
		}
	}

    /// <summary>
    /// 弹出提示界面。此方法用来弹出带有两个按钮的提示。
    /// </summary>
    /// <param name="_title">提示的内容</param>
    /// <param name="target">按钮监听的类</param>
    /// <param name="callBack">回调方法</param>
    /// <param name="leftStr">左边按钮的文字</param>
    /// <param name="rightStr">右边按钮的文字</param>
    /// <param name="showKeLian">提示内容后面是否带有"可连"，默认有</param>
    /// <param name="cancleCallB">左边按钮点击的回调方法</param>
    public void InitWithTwoBtn(string _title, MonoBehaviour target = null, string callBack = null, string leftStr = "", string rightStr = "", bool showKeLian = true, string cancleCallB = null)
	{
		lbContent.text = _title;
        btnLeft.SetActive(true);
        btnRight.SetActive(true);
		btnOk.SetActive (false);
		// An empty string leaves the button with whatever label text it already has.
		if (leftStr != string.Empty) 
		{
			btnLeft.GetComponentInChildren<UILabel>().text = leftStr;
		}
		if (rightStr != string.Empty) 
		{
			btnRight.GetComponentInChildren<UILabel>().text = rightStr;
		}
		UI_Event.Reg_Btn (btnLeft, this, "OnCloseUI");
		UI_Event.Reg_Btn (btnRight, this, "OnCloseUI");
		if (target != null && callBack != null) 
		{
			UI_Event.Reg_Btn(btnRight,target,callBack);
		}
        // The right button takes callBack and the left takes cancleCallB, and each one is
        // registered only when target is also set.
        if (target != null && cancleCallB != null)
        {
            UI_Event.Reg_Btn(btnLeft, target, cancleCallB);
        }
	}
}
