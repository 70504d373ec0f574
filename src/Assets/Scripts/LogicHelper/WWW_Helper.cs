/*
 * Runs web requests through a lazily created singleton. Instance fetches it from MonoInstancePool
 * and keeps it across scene loads. Each Create method builds a new GameObject named after the URL
 * and parents it under the singleton. It then adds a WWWPrefab and hands that component the URL,
 * callback and options to start a plain, cached or form request.
 */
using UnityEngine;
using System.Collections.Generic;

public class WWWHelper : MonoBehaviour {
	
	private static WWWHelper instance;
	public static WWWHelper Instance    
	{
		get
		{
			if(instance == null )
			{
				instance = MonoInstancePool.getInstance<WWWHelper>(false,"WWWHelper");
				// This keeps the host, and so every request GameObject parented under it, alive
				// when scenes change.
				DontDestroyOnLoad(instance);
			}
			return instance;
		}
	}
	
	public void  CreateWWW(string url,WWWCallBack callBack ,float timeOut = -1 , bool addTimeStamp = true)
	{
		GameObject obj = new GameObject(url);
		// Parenting goes through Instance rather than this, so the singleton is created on first
		// use even if this method runs on another WWWHelper.
		obj.transform.parent = Instance.transform;
		WWWPrefab prefab = obj.AddComponent<WWWPrefab>();
		prefab.StartWWW(url , callBack, timeOut , addTimeStamp);
	}

	public void CreateWWWLoadFromCache(string url,int version,WWWCallBack callBack ,float timeOut = -1)
	{
		GameObject obj = new GameObject(url);
		obj.transform.parent = Instance.transform;
		WWWPrefab prefab = obj.AddComponent<WWWPrefab>();
		prefab.StartWWWCache(url,version , callBack, timeOut );
	}
	
	public void CreateWWWForm(string url,Dictionary<string,string> content,WWWCallBack callback)
	{
		GameObject obj = new GameObject(url);
		obj.transform.parent = Instance.transform;
		WWWPrefab prefab = obj.AddComponent<WWWPrefab>();
		prefab.StartWWWForm(url,content,callback);
	}
}
