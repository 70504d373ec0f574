/*
 * Times an effect's life. Enabling schedules Recycle after destroyTime, and disabling cancels it.
 * Recycle either destroys the object or hands it to ObjPools under its name as an Effect.
 */
using UnityEngine;

/// <summary>
/// 特效：到时间后回收到对象池(或销毁)
/// </summary>
public class EffectPlayer : MonoBehaviour {

    public float destroyTime = 0f;      //特效时长，<=0一直存在直到Recycle
    public bool isDestroy = false;      //到时销毁而不是回收

    void OnEnable()
    {
        if (destroyTime > 0)
        {
            Invoke("Recycle", destroyTime);
        }
    }

    void OnDisable()
    {
        CancelInvoke("Recycle");
    }

    /// <summary>
    /// 重新设置特效时长
    /// </summary>
    public void ResetDestroyTime(float time)
    {
        CancelInvoke("Recycle");
        // Restarts the timer from now, even when destroyTime is 0 or less.
        Invoke("Recycle", time);
    }

    /// <summary>
    /// 回收
    /// </summary>
    public void Recycle()
    {
        CancelInvoke("Recycle");
        if (isDestroy)
        {
            Destroy(gameObject);
        }
        else if (gameObject.activeSelf)
        {
            ObjPools.AddInstance(gameObject.name, gameObject, ENUM_RECYCLETYPE.Effect);
        }
    }
}
