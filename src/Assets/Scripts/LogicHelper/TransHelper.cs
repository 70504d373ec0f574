/*
 * Transform lookup by name in a hierarchy, plus position conversions between the main camera and
 * NGUI's current UI camera.
 */
using UnityEngine;

public class TransHelper
{
	//递归寻找在子节点里面的节点
	public static Transform FindInChild (Transform tr, string name , bool param= true)
	{
		if (null == tr)
			return null;
		// GetComponentsInChildren includes tr itself and every descendant, inactive ones only when
		// param is true. The first name match is returned, so duplicate names resolve to the
		// earliest in that order.
		Transform[] transList = tr.GetComponentsInChildren<Transform>(param);
		int transCount = transList.Length;
		for (int i = 0; i < transCount; ++i)
		{
			Transform child = transList [i];
			if (name == child.name)
			{
				return child;
			}
		}
		return null;
	}
	
	public static T FindInChild<T>(Transform tr, string name , bool param= true) where T : Component
	{
		// Returns null both when no node has the name and when the node lacks a T component.
		Transform trans = FindInChild (tr, name,param);
		if (null != trans) {
			return trans.GetComponent<T> ();
		} else {
			return null;
		}
	}

	public static Vector3 TranslateScreenPosToWorldPos(Vector2 inputVector2)
	{
		// The Vector2 becomes a Vector3 with z 0, so the point is taken at zero depth from the UI
		// camera.
		return UICamera.currentCamera.ScreenToWorldPoint(inputVector2);
	}

	public static Vector2 TranslateWorldPosToScreenPos(Vector3 worldVector3)
	{
		Vector2 screenVector2 = Camera.main.WorldToScreenPoint(worldVector3);

		// The screen depth from the main camera is lost when it is stored in a Vector2, and the
		// UI-camera world point loses z on return. The result is the position in the UI camera's
		// world space, not a screen position.
		Vector2 uiVector2 = UICamera.currentCamera.ScreenToWorldPoint(screenVector2);

		return uiVector2;
	}
}
