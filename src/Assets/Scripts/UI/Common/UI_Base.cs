/*
 * Base class for UI roots. It carries an identifying tag, a render depth, the dependent UIs to
 * close with it, and one UI to open after it closes.
 */
using UnityEngine;
using System.Collections.Generic;
using EnumDefines;

public class UI_Base : MonoBehaviour {
	[HideInInspector]
	public int mUITag;//用于标识自己
	[HideInInspector]
	public int depth ;//用于渲染时的层级控制
	[HideInInspector]
	public List<UI_Base> relyOnList= new List<UI_Base>();//依附于自己的UI，这部分检测到UI自己的生命周期
	[HideInInspector]
	public ENUM_UI nextShouldOpenUI = ENUM_UI.NONE;//下一章应当打开的UI
	public int UITage{
		get{
			return mUITag;
		}
		set{
			// Setting the tag first calls StopAutoPath, a no-op here that subclasses may override.
			StopAutoPath();
			mUITag = value;
		}
	}

	public UI_Base ResetTag(int tag)
	{
		UITage = tag;
		// Returns this so that creation code can chain the call.
		return this;
	}

	//关闭UI
	public virtual void OnCloseUI()
	{
		//关闭依附于自己的UI
		foreach( UI_Base ui in relyOnList)
		{
			// Null entries are skipped. Each dependent closes its own dependents in turn.
			if( null != ui )
				ui.OnCloseUI();
		}

		NGUITools.Destroy (gameObject);

		// The queued UI opens only after this one is destroyed, and the field is cleared so a
		// second close does not reopen it.
		if( nextShouldOpenUI != ENUM_UI.NONE ){
			Factory_UI.CreateUI( nextShouldOpenUI);
			nextShouldOpenUI = ENUM_UI.NONE;
		}
	}
	
	public virtual void StopAutoPath(){}
}
