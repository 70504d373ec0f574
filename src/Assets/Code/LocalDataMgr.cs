/*
 * Static wrappers over PlayerPrefs integers; a key that was never set reads as 0.
 */
using UnityEngine;

/// <summary>
/// 本地设置(PlayerPrefs)
/// </summary>
public class LocalDataMgr
{
	public static int GetPlayerPrefsInt(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	public static void SetPlayerPrefsInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
