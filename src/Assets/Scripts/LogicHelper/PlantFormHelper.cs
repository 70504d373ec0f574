/*
 * Platform calls: reading the Android package version through JNI, and quitting the application.
 */
using UnityEngine;

public class PlantFormHelper {


	public static string GetBundleVersion()
	{
		// AndroidJavaClass works only on an Android player. Through UnityPlayer.currentActivity
		// this asks the PackageManager for this package's info (flags 0) and reads versionName.
		AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
		string packageName=jo.Call<string>("getPackageName");
		string ver = jo.Call<AndroidJavaObject>("getPackageManager")
			.Call<AndroidJavaObject>("getPackageInfo", packageName, 0)
				.Get<string>("versionName");
		jo.Dispose();
		jc.Dispose();

		Debug.Log ("- -!!! 当前版本号:" + ver );
		return ver;
	}

	public static void GeekWriteFile(byte[] bytes ,string sFileName , int byteCount){
		
	}
	
	
	public static  void GeekWriteFileByName(string sFileNameFrom,string sFileNameTo)
	{
	}

	public static void Exit(){
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}
}
