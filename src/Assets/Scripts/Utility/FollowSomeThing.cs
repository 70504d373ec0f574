/*
 * Each LateUpdate, places this UI object over FollowerTar plus both offsets. When both cameras
 * exist, it projects through the main camera into the NGUI camera and sets z to 0.
 */
using UnityEngine;

/// <summary>
/// 让UI(血条、说话、提示)每帧跟着场景中的物体
/// </summary>
public class FollowSomeThing : MonoBehaviour {

    [HideInInspector]
    public GameObject FollowerTar;
    public Vector3 Offset;
    public Vector3 mOffset;

    /// <summary>
    /// LateUpdate runs after targets have moved in Update, so the UI lines up within the same
    /// frame.
    /// </summary>
    void LateUpdate()
    {
        if (FollowerTar == null)
        {
            return;
        }
        Vector3 pos = FollowerTar.transform.position + Offset + mOffset;
        if (Camera.main != null && UICamera.currentCamera != null)
        {
            pos = UICamera.currentCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(pos));
            pos.z = 0f;
        }
        transform.position = pos;
    }
}
