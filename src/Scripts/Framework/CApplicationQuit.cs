/*
 * Saves game data when the app goes to the background and when it quits.
 */
using UnityEngine;

/// <summary>
/// 退出和切到后台时存档
/// </summary>
public class CApplicationQuit : MonoBehaviour
{
	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			GameDataManager.Save();
		}
	}

	void OnApplicationQuit()
	{
		GameDataManager.Save();
	}
}
