/*
 * getInstance hands back the component registered under classname unless it was destroyed, in
 * which case a new GameObject named classname and a new component replace it. With notregister
 * true, it always builds a fresh one and leaves the dictionary untouched.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 单例脚本池:每个单例脚本挂在自己的GameObject上,第一次用时创建
/// </summary>
public class MonoInstancePool
{
	private static Dictionary<string, Component> instanceDic = new Dictionary<string, Component>();

	/// <summary>
	/// 获取单例,notregister为true时不登记(每次新建)
	/// </summary>
	public static T getInstance<T>(bool notregister, string classname) where T : Component
	{
		if (!notregister && instanceDic.ContainsKey(classname) && instanceDic[classname] != null)
		{
			return (T)instanceDic[classname];
		}
		T t = CreateNewInstance<T>(notregister, classname);
		if (!notregister)
		{
			instanceDic[classname] = t;
		}
		return t;
	}

	/// <summary>
	/// 新建一个挂着T的GameObject
	/// </summary>
	public static T CreateNewInstance<T>(bool notregister, string classname) where T : Component
	{
		GameObject go = new GameObject(classname);
		return go.AddComponent<T>();
	}
}
