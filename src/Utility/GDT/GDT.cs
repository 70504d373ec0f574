/*
 * Forwards ad requests from Unity to an Android Java class. Each public method names a Java method
 * and hands it to AndroidCall. AndroidCall loads the class named by _APKPACKNAME, calls its static
 * GetInstance to get an object, and invokes the named method on that object.
 */
using UnityEngine;


public class GDT
{
	/// <summary>
	/// 此包名是安卓启动方法所在的类
	/// 必须修改为这个样子
	/// 替换前缀"com.ts.game"
	/// </summary>
	public static string _APKPACKNAME = "com.ts.game.gdtsdk.GDTApis";
	/// <summary>
	/// 对应安卓函数GetInstance(),请不要修改
	/// </summary>
	public const string _APKOBJECTNAME = "GetInstance";
  
    /// 
	/// Banner广告
	/// 

	public static void RequestBanner() {
        // Every request here passes an empty string, so AndroidCall invokes the Java method with
        // no arguments.
        AndroidCall("InitBannerView", CurPackageName(), string.Empty);
	}


    ///
    /// 插屏广告
    /// 

    public static void RequestInterstitial()
    {
        AndroidCall("RequsetInterstitialAD", CurPackageName(), string.Empty);
    }

    //插屏广告不需要其他操作
    public static void ShowInterstitial()
    {
        AndroidCall("ShowInterstitial", CurPackageName(), string.Empty);
    }


    /// 
    /// 交换墙广告
    ///

    public static void ShowAppWall()
    {

        //android 列表墙
        AndroidCall("ShowWall", CurPackageName(), string.Empty);
    }


    public static void ShowGridAppWall()
    {
        //android 图文墙
        AndroidCall("ShowGridWall", CurPackageName(), string.Empty);
    }

	public static void ShowVedioInterstitialAd(){
	}
	/// 上/下/隐藏FlatAD
	/// 
	/// <param name="state">If set to <c>true</c> state.</param>
    
	public static void SetBannerState(bool state){ 
        if (state) { 
			AndroidCall ("ShowBanner", CurPackageName(), string.Empty); 
		}
        else  { 
			AndroidCall ("HiddenBanner", CurPackageName(), string.Empty);
		}
	}

    /*
     * 移除所有广告
     */
	public static void RemoveAd(){ 
		AndroidCall("DestroyAd", CurPackageName(), string.Empty);
	}

    /*
     * 显示开屏广告
     */ 
	public static void ShowSplashAD(){ 
		AndroidCall("ShowSplashAD",CurPackageName(), string.Empty);
	}


	/// <summary>
	/// Returns the static field as it is at call time, so reassigning _APKPACKNAME at runtime
	/// redirects every later call.
	/// </summary>
	public static string CurPackageName(){
		Debug.Log ("==================" + _APKPACKNAME);
        return _APKPACKNAME; 
	}

    public static void AndroidCall(string callType, string packageName = "", string str = "")
    {
		// A new class handle and instance handle are created on each call and disposed by the
		// using blocks, which releases their Java references.
		using (AndroidJavaClass jc = new AndroidJavaClass(packageName))
		{
				Debug.Log("_APKPACKNAME : " + packageName);
				using (AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>(_APKOBJECTNAME))
				{
						Debug.Log("_APKOBJECTNAME : GetInstance");
						// An empty str calls the Java method with no arguments. Any other value is
						// passed as its single string argument.
						if (str == string.Empty)
						{
								jo.Call(callType);
						}
						else
						{
								jo.Call(callType, str);
						}
						Debug.Log("=.= 发送给安卓函数:" + callType + ".字符串是:" + str);
				}
		}
    }
}
