/*
 * Shows text markers as NGUI labels cloned from a child named "LabelTip", stacked 70 units apart
 * downward and slid 344 units right on arrival. Markers added with autoDestroy rise 300 units and
 * fade out after three seconds, and a coroutine then destroys them. Other markers stay in
 * awaysShow until DeleteSign slides them back out. After each destruction, ReRankSign restacks the
 * remaining persistent markers by their list index.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class SignShowControl : MonoBehaviour {
	//------------------------------------------------------------
	//  属性
	//---------------------------------
	GameObject prefab;
	
	/// <summary>
	/// 消失的展示
	/// </summary>
	List<GameObject> signs = new List<GameObject>();
	
	/// <summary>
	/// 一直显示在上面
	/// </summary>
	List<GameObject> awaysShow = new List<GameObject>();
	
	//---------------------------------
	void Awake()
	{
		// Caches the template that every AddSign call clones, so Awake must run before any marker
		// is added.
		prefab = TransHelper.FindInChild(transform, "LabelTip", true).gameObject;
	}

	/// <summary>
	/// 增加一个标记
	/// </summary>
	/// <param name="signName">标记的文本</param>
	/// <param name="autoDestroy">决定是否显示后就自动销毁</param>
	public GameObject AddSign(string signName, bool autoDestroy = true)
	{
		GameObject sign = NGUITools.AddChild(gameObject, prefab);
		sign.SetActive(true);
		// The marker is added before the height is computed, so the first sits at 0 and the third
		// live marker (Count 3) at -140. Both kinds of marker share this count.
		signs.Add (sign);
		
		//计算本次的高度
		float signH = -70 * (signs.Count - 1);
		
		UILabel label = sign.GetComponentInChildren(typeof(UILabel)) as UILabel;
		label.text = signName;
		
		if(autoDestroy)
		{
			sign.transform.localPosition = new Vector3(0, signH, 0);
			
			// The first tween slides in over 0.8s. The second waits 3s, then lifts the marker 300
			// units in 1s while the color tween fades it over the same window.
			TweenPosition position = sign.AddComponent<TweenPosition>();
			TweenPosition position2 = sign.AddComponent<TweenPosition>();
			
			position.from = new Vector3(0, signH, 0);
			position.to = new Vector3(344, signH, 0);
			position.style = UITweener.Style.Once;
			position.animationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
			position.duration = 0.8f;
			
			position2.from = new Vector3(344, signH, 0);
			position2.to = new Vector3(344, signH + 300, 0);
			position2.style = UITweener.Style.Once;
			position2.animationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
			position2.duration = 1;
			position2.delay = 3;
			
			TweenColor tweenColor = sign.AddComponent<TweenColor>();
			
			tweenColor.from = Color.white;
			tweenColor.to = Color.clear;
			tweenColor.style = UITweener.Style.Once;
			tweenColor.animationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
			tweenColor.duration = 1;
			tweenColor.delay = 3;
			
			// Waits delay plus duration, 3 + 1 = 4 seconds, so destruction happens when the fade
			// ends.
			StartCoroutine(DeleteSignAction(sign, tweenColor.duration + tweenColor.delay));
		}
		else
		{
			// Kept here so ReRankSign can restack it. It has no timer and stays until DeleteSign
			// is called.
			awaysShow.Add(sign);
			
			TweenPosition position = sign.AddComponent<TweenPosition>();
			
			position.from = new Vector3(0, signH, 0);
			position.to = new Vector3(344, signH, 0);
			position.style = UITweener.Style.Once;
			position.animationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
			position.duration = 0.8f;
		}
		
		return sign;
	}

	/// <summary>
	/// 删除一个标记
	/// </summary>
	/// <param name="signObj">由AddSign返回的标记对象</param>
	public void DeleteSign(GameObject signObj)
	{
		if(signObj == null) return;
		
		TweenPosition position = signObj.AddComponent<TweenPosition>();
		
		// Slides back from x 344 to 0 at the current height. The marker is destroyed once this
		// 0.8s tween ends.
		position.from = new Vector3(344, signObj.transform.localPosition.y, 0);
		position.to = new Vector3(0, signObj.transform.localPosition.y, 0);
		position.style = UITweener.Style.Once;
		position.animationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
		position.duration = 0.8f;	
			
		// Dropped from restacking at once, but it stays in signs until the coroutine runs, so its
		// slot still counts toward new markers' heights.
		awaysShow.Remove(signObj);
		
		StartCoroutine(DeleteSignAction(signObj, position.duration));
	}

	/// <summary>
	/// 删除标记动作
	/// </summary>
	IEnumerator DeleteSignAction(GameObject obj, float tt)
	{
		if(obj == null) yield break;
		
		yield return new WaitForSeconds(tt);
		
		// Frees a height slot for later AddSign calls.
		signs.Remove(obj);
		GameObject.Destroy(obj);
		
		ReRankSign();
	}

	void ReRankSign()
	{
		for(int start = 0; start < awaysShow.Count; start++)
		{
			GameObject signObj = awaysShow[start];
			
			if(signObj != null)
			{
				// The row comes only from the index in awaysShow: index 1 goes to -70, even while
				// auto-destroying markers are still visible.
				float signAH = -70 * start;
			
				TweenPosition position = signObj.AddComponent<TweenPosition>();
				position.from = new Vector3(344, signObj.transform.localPosition.y, 0);
				position.to = new Vector3(344, signAH, 0);
				position.style = UITweener.Style.Once;
				position.animationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
				position.duration = 1;
			}
		}
	}
}
