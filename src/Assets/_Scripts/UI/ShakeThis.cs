/*
 * While enabled, rocks this object about Z by up to angle degrees in a sine wave, and resets its
 * rotation on disable.
 */
using UnityEngine;

/// <summary>
/// 启用时左右摇摆，提示玩家点击
/// </summary>
public class ShakeThis : MonoBehaviour
{
    public float angle = 15f;
    public float speed = 20f;

    private float mTime;

    void OnEnable()
    {
        mTime = 0f;
    }

    void Update()
    {
        mTime += Time.deltaTime;
        // With speed 20, a full swing cycle takes about 0.31 s.
        transform.localRotation = Quaternion.Euler(0f, 0f, Mathf.Sin(mTime * speed) * angle);
    }

    void OnDisable()
    {
        transform.localRotation = Quaternion.identity;
    }
}
