/*
 * A per-request component. StartWWW, StartWWWCache and StartWWWForm each start a coroutine that
 * polls the WWW every frame, then passes it to the callback and destroys the host GameObject. Each
 * host object therefore serves a single request. With a positive timeout, an unfinished request is
 * disposed instead and the callback gets null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void WWWCallBack(WWW www);

/// <summary>
/// 一次网络请求:完成后回调WWW,超时回调null,然后销毁自己
/// </summary>
public class WWWPrefab : MonoBehaviour
{
	public void StartWWW(string url, WWWCallBack callBack, float timeOut = -1, bool addTimeStamp = true)
	{
		if (addTimeStamp)
		{
			// Appends t with the current ticks, using & or ? depending on whether the url already
			// has a query string.
			url += (url.Contains("?") ? "&" : "?") + "t=" + DateTime.Now.Ticks;
		}
		StartCoroutine(DoWWW(new WWW(url), callBack, timeOut));
	}

	//没有本地缓存,按版本号请求
	public void StartWWWCache(string url, int version, WWWCallBack callBack, float timeOut = -1)
	{
		// addTimeStamp is false here, so only the version parameter varies the URL.
		StartWWW(url + (url.Contains("?") ? "&" : "?") + "v=" + version, callBack, timeOut, false);
	}

	public void StartWWWForm(string url, Dictionary<string, string> content, WWWCallBack callBack)
	{
		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string, string> kv in content)
		{
			form.AddField(kv.Key, kv.Value);
		}
		// Form posts always pass -1, so they never time out.
		StartCoroutine(DoWWW(new WWW(url, form), callBack, -1));
	}

	IEnumerator DoWWW(WWW www, WWWCallBack callBack, float timeOut)
	{
		// realtimeSinceStartup keeps the timeout counting even when Time.timeScale is 0.
		float startTime = Time.realtimeSinceStartup;
		while (!www.isDone)
		{
			if (timeOut > 0 && Time.realtimeSinceStartup - startTime >= timeOut)
			{
				www.Dispose();
				callBack(null);
				Destroy(gameObject);
				yield break;
			}
			yield return null;
		}
		callBack(www);
		Destroy(gameObject);
	}
}
