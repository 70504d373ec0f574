// Stand-in for ShareSDK (cn.sharesdk.unity3d): no share platforms here. The share menu "shares" at once and answers
// ResponseState.Success, with the shared content, to the caller's ShareResultEvent.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	/// <summary>
	/// Unlike Unity, PlayerPrefs here writes its file on every SetInt and DeleteAll, not only on
	/// Save or quit.
	/// </summary>
	public enum ResponseState
	{
		Success,
		Fail,
		Cancel
	}

	public enum PlatformType
	{
		Unknown
	}

	public enum ShareType
	{
		WebPage
	}

	public enum MenuArrowDirection
	{
		Up,
		Left = 2
	}

	public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

	public class ShareSDK : MonoBehaviour
	{
		static string callbackObjectName;

		public static void setCallbackObjectName(string objectName)
		{
			callbackObjectName = objectName;
		}

		public static void open(string appKey)
		{
			Debug.Log("ShareSDK: open " + appKey + ", callbacks to " + callbackObjectName);
		}

		public static void showShareMenu(PlatformType[] platforms, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent resultHandler)
		{
			Debug.Log("ShareSDK: share " + content["content"]);
			resultHandler(ResponseState.Success, PlatformType.Unknown, content, null, true);
		}
	}
}
