/*
 * Static entry point for changing scenes. GotoLevel resets the shared LevelData, records the
 * target name and type, and loads the scene, showing the loading UI unless the target is Main.
 * After the load, this component adds the level script that matches the recorded type to the
 * Data_SceneObjs singleton and schedules a cleanup five seconds later.
 */
using UnityEngine;

/// <summary>
/// 场景管理
/// </summary>
public class LevelMgr : MonoBehaviour
{
	private static LevelData lData;
    
	public static LevelData LData
	{
		get
		{
			if(lData == null)
			{
				lData = new LevelData();
			}

			return lData;
		}
        // The setter ignores the assigned value and just clears the field, so the next get creates
        // a fresh LevelData.
        set
        {
            lData = null;
        }
		
	}

	public static void GotoLevel(string lvName, LevelData.LevelType type = LevelData.LevelType.Normal)
	{
		// This clears the old data, and the following reads create the new object that receives
		// the name and type.
		LData = null;
		LData.levelName = lvName;
		LData.type = type;
        DoLoadLevel(LData.levelName,lvName!="Main");
	}

	public static void GotoLevel(int lvId)
	{

	}

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="lvName"></param>
    /// <param name="showLoading"></param>
    static void DoLoadLevel(string lvName,bool showLoading = true)
    {
        if (showLoading)
        {
            Factory_UI.CreateUI(ENUM_UI.Loading, null);
        }

        Application.LoadLevel(lvName);
    }

	void OnLevelWasLoaded()
	{
		DebugHelper.Log(Application.loadedLevelName);
        Data_SceneObjs Main_SceneObjs = Data_SceneObjs.Instance;
        // A type not listed here adds no level script.
        switch (LData.type)
        {
            case LevelData.LevelType.Normal:
				Main_SceneObjs.gameObject.AddComponent<Level_Normal>();
                break;
            case LevelData.LevelType.City:
				Main_SceneObjs.gameObject.AddComponent<Level_City>();
                break;
            case LevelData.LevelType.Duplicate:
				Main_SceneObjs.gameObject.AddComponent<Level_Duplicate>();
                break;
        }

        Invoke("ClearGC", 5.0f);
    }

    /// <summary>
    /// 释放垃圾对象
    /// </summary>
    void ClearGC()
    {
        //释放多余对象
        StaticFuns.GCOperation();
    }

}
