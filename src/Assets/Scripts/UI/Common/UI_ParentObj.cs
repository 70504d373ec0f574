/*
 * Common parent for all UI roots, reached through a lazily created singleton placed at
 * (1000,1000,1000) on the UI layer. Awake and OnDestroy keep the static field pointing at the live
 * component. OrderUI stacks a newly added UI above its siblings, both by NGUI panel depth and by z
 * position. The lookup methods scan only direct children that have a UI_Base.
 */
using UnityEngine;
using System.Collections.Generic;
using EnumDefines;

public class UI_ParentObj : MonoBehaviour {
	private static UI_ParentObj parentObj;
	
	public static UI_ParentObj Instance    
	{
		get
		{
			if(parentObj == null )
			{
				parentObj = MonoInstancePool.getInstance<UI_ParentObj>(false,"UIParentObj");
				parentObj.transform.localPosition = new Vector3(1000,1000,1000);
				parentObj.gameObject.layer = LayerMask.NameToLayer("UI");
			}
			return parentObj;
		}
	}
	
	
	public void Awake()
	{
		parentObj = this;
	}

	public void OnDestroy()
	{
		parentObj = null;
	}



	public static void OrderUI(UI_Base uibase)
	{
	    //根据UI生成的顺序，依次设定渲染的优先级depth.....
		UI_ParentObj parent = UI_ParentObj.Instance;
		// The UI being ordered is excluded, so its own old depth cannot raise its new one.
		List<UI_Base> list = parent.GetAllOtherUI(uibase);
		int tempDepth = 0;
		foreach( UI_Base ui in list )
		{
			tempDepth = ui.depth > tempDepth ? ui.depth : tempDepth;
		}

		// This gap of 10 keeps the new UI clear of every sibling. Example: with siblings at depths
		// 5 and 20, the offset becomes 30.
		tempDepth += 10;
		
		int offsetDepth = tempDepth;
		
		// Passing true includes inactive panels, so they are shifted as well.
		UIPanel[] allPanel = uibase.transform.GetComponentsInChildren<UIPanel>(true);
		
		foreach( UIPanel panel in allPanel )
		{
			UI_PanelSkipOrder skip = panel.GetComponent<UI_PanelSkipOrder>();
			
			if( skip != null) continue;
			
			panel.depth += offsetDepth;
			// Continuing the example, panels at depths 0 and 2 become 30 and 32, and uibase.depth
			// becomes 32. A UI with no panels gets the maximum sibling depth plus 10.
			tempDepth = panel.depth > tempDepth ? panel.depth : tempDepth;
		}

		uibase.depth = (tempDepth);
		// z drops by one for each other UI present, which separates roots created at different
		// stack sizes.
		uibase.transform.position = new Vector3(1000,1000,1000 - list.Count);
	}
	
	public UI_Base GetUIByTag(ENUM_UI uiTag)
	{
		UI_Base uibase = null ;
		int childCount = transform.childCount;
		for(int i=0; i<childCount ; ++i )
		{
			Transform child = transform.GetChild(i);
			uibase = child.GetComponent<UI_Base>();
			// Returns the first direct child whose tag matches the enum value as an int, or null
			// if none matches.
			if( null != uibase && uibase.UITage == (int)uiTag)
			{
				return uibase ;
			}
		}
		return null;
	}
	
	private List<UI_Base> GetAllOtherUI(UI_Base _uibase)
	{
		List<UI_Base> list = new List<UI_Base>();
		int childCount = transform.childCount;
		for(int i=0; i<childCount ; ++i )
		{
			Transform child = transform.GetChild(i);
			UI_Base uibase = child.GetComponent<UI_Base>();
			if( null != uibase && uibase != _uibase)
			{
				list.Add(uibase);
			}
		}
		return list;
	}
	
	
	/// <summary>
	/// Returns the UIs in child order, including the caller's own if it is parented here.
	/// </summary>
	public List<UI_Base> GetAllUI()
	{
		List<UI_Base> list = new List<UI_Base>();
		int childCount = transform.childCount;
		for(int i=0; i<childCount ; ++i )
		{
			Transform child = transform.GetChild(i);
			UI_Base uibase = child.GetComponent<UI_Base>();
			if( null != uibase )
			{
				list.Add(uibase);
			}
		}
		return list;
	}


}
