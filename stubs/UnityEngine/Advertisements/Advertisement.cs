// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here. Once initialized every placement is
// ready, and a video "shows" at once and finishes (ShowResult.Finished to the caller's resultCallback).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		static Advertisement() { World.ResetHooks += () => initialized = false; }

		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string appId, bool testMode)
		{
			Debug.Log("Unity Ads: initialized " + appId);
			initialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return initialized;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads: shows " + placementId);
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
