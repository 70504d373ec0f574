// Stand-in for NGUI 3's UICamera: the component on the UI's Camera that delivers touches as messages
// (OnClick, OnPress ...; here the Player or a test sends them). mainCamera is the Camera of the first live
// UICamera; currentCamera (in NGUI the one that handled the last event) is mainCamera.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static List<UICamera> mList = new List<UICamera>();

	public static Camera currentCamera
	{
		get { return mainCamera; }
	}

	public static Camera mainCamera
	{
		get
		{
			for (int i = 0; i < mList.Count; i++)
			{
				if (mList[i] != null && mList[i].gameObject.activeSelf)
				{
					Camera cam = mList[i].GetComponent<Camera>();
					if (cam != null) return cam;
				}
			}
			return null;
		}
	}

	void Awake()
	{
		mList.Add(this);
	}

	void OnDestroy()
	{
		mList.Remove(this);
	}
}
