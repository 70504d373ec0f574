// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): the device and its Java side aren't
// here. The version name comes from the setting APP_VERSION_NAME (default "1.0"). The Java side answers as it would,
// with a CallBackAndSDK message to the game's Util_AndroidSDK: "init" answers Init|Successful; "Pay" is the billing
// service and answers Pay|Fail (unpaid) unless a test called PayNextSuccessfully() for the next pay; GDT's splash
// answers GDTOverSplash. Every other call only logs.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		static bool payNextSuccessfully;
		static AndroidJavaObject() { World.ResetHooks += () => payNextSuccessfully = false; }

		/// <summary>Stand-in only, for tests: the next "Pay" answers Pay|Successful|&lt;sdk product id&gt;|&lt;bill no&gt;.</summary>
		public static void PayNextSuccessfully()
		{
			payNextSuccessfully = true;
		}

		public static string VersionName
		{
			get
			{
				string setting = Environment.GetEnvironmentVariable("APP_VERSION_NAME");
				return string.IsNullOrEmpty(setting) ? "1.0" : setting;
			}
		}

		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Dispose()
		{
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Android bridge: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			switch (methodName)
			{
				case "init":
					Answer("Init|Successful");
					break;
				case "Pay":
					// transData: appId|des|sdk product id|price|bill no
					string[] trans = ((string)args[0]).Split('|');
					if (payNextSuccessfully)
					{
						payNextSuccessfully = false;
						Answer("Pay|Successful|" + trans[trans.Length - 3] + "|" + trans[trans.Length - 1]);
					}
					else
					{
						Answer("Pay|Fail");
					}
					break;
				case "ShowSplashAD":
					Answer("GDTOverSplash");
					break;
			}
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Debug.Log("Android bridge: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			return Value<T>(methodName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Call<T>(methodName, args);
		}

		public T Get<T>(string fieldName)
		{
			return Value<T>(fieldName);
		}

		public T GetStatic<T>(string fieldName)
		{
			return Value<T>(fieldName);
		}

		T Value<T>(string name)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(className + "." + name);
			if (typeof(T) == typeof(string) && (name == "verionName" || name == "versionName"))
				return (T)(object)VersionName;
			return default(T);
		}

		// As UnitySendMessage from the Java side: the message reaches the game's Util_AndroidSDK instance.
		static void Answer(string message)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType("Util_AndroidSDK");
				if (type == null)
					continue;
				object receiver = type.GetMethod("GetInstance").Invoke(null, null);
				if (receiver == null)
					break;
				Debug.Log("Android bridge answers CallBackAndSDK: " + message);
				type.GetMethod("CallBackAndSDK", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(receiver, new object[] { message });
				return;
			}
			Debug.Log("Android bridge: no Util_AndroidSDK to answer " + message);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
