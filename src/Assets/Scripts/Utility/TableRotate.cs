/*
 * Spins this object about Y at mSpeed degrees per second. SpeedUp clears the monsters, switches to
 * fastSpeed, and after speedUpTime starts Level_Normal's monster setup. Reset cancels a pending
 * refill and returns to normalSpeed.
 */
using UnityEngine;

/// <summary>
/// 转台(tag:ZhuanTai)，怪物站在上面跟着转
/// </summary>
public class TableRotate : MonoBehaviour {

    public float normalSpeed = 10f;     //平时的转速(度/秒)
    public float fastSpeed = 360f;      //加速时的转速
    public float speedUpTime = 2f;      //加速转多久

    public bool isSpeedUp = false;

    private float mSpeed;

    void Awake()
    {
        mSpeed = normalSpeed;
    }

    void Update()
    {
        transform.Rotate(0f, mSpeed * Time.deltaTime, 0f);
    }

    /// <summary>
    /// 加速转动，清除台上的怪物，转完后让Level_Normal生成怪物
    /// </summary>
    public void SpeedUp()
    {
        StaticFuns.ClearAllMonster();
        isSpeedUp = true;
        mSpeed = fastSpeed;
        // Cancelling first means repeated SpeedUp calls restart the timer instead of queuing
        // several refills.
        CancelInvoke("SpeedUpOver");
        Invoke("SpeedUpOver", speedUpTime);
    }

    void SpeedUpOver()
    {
        // If no Level_Normal instance exists, nothing respawns the monsters.
        if (Level_Normal.Instance != null)
        {
            // SpeedUpOver leaves mSpeed fast and isSpeedUp true; only Reset brings back normal
            // speed.
            Level_Normal.Instance.StartCoroutine(Level_Normal.Instance.DoInitMonsters(true));
        }
    }

    /// <summary>
    /// 恢复正常转速
    /// </summary>
    public void Reset()
    {
        CancelInvoke("SpeedUpOver");
        isSpeedUp = false;
        mSpeed = normalSpeed;
    }
}
