/*
 * Loading screen reachable through a static instance that Awake sets and OnDestroy clears, and
 * kept alive across scene loads.
 */
using UnityEngine;

public class UILoading : UI_Base {
	private static UILoading mInstance = null;

	public static UILoading Instance
    {//单例
		get
		{
			return mInstance;
		}
	}
	void Awake() 
    {
		mInstance = this;
	}
	void OnDestroy() 
    {
		mInstance = null;
	}

	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad (this.gameObject);
	}

}
