/*
 * Base for level scripts, holding the camera that Level_Duplicate aims at its hero.
 */
using UnityEngine;

/// <summary>
/// 场景脚本基类
/// </summary>
public class Level_Base : MonoBehaviour {

    public Camera_Duplicate duplicateCamera;



    protected virtual void Awake()
    {

    }

    void PlayBgMusic()
    {
    }
}
