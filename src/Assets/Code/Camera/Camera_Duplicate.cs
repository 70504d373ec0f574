/*
 * Follow camera driven in LateUpdate. Each frame it eases distance, height, YOffset and Yrot
 * toward their targets, which are set through the T_ properties, then positions itself according
 * to followStyle. A target tagged Player is swapped for a child named MyTarget, created if needed,
 * whose local Y follows YOffset. smooth moves toward a point above the target and back along world
 * -Z; lookat only turns toward the target; smoothOri sits behind the target along the camera's own
 * yaw with damped height. SetCameraInFight pulls in closer for 10 seconds.
 */
using UnityEngine;

public class Camera_Duplicate : MonoBehaviour
{
    public enum FollowStyle
    {
        smooth = 0,
        lookat = 1,
        smoothOri = 2,
    }

    /// <summary>
    /// 摄像机Follow目标
    /// </summary>
    public Transform target;
	
    /// <summary>
    /// 摄像机绕着被Follow的物体的旋转角度
    /// </summary>
    public float Yrot;
	
    /// <summary>
    /// 摄像机Follow时的高度偏移（Y坐标）
    /// </summary>
    public float YOffset;
	
    /// <summary>
    /// 目标旋转角度
    /// </summary>
    public float t_Yrot;
	
    /// <summary>
    /// 目标高度偏移
    /// </summary>
    public float t_YOffset;
	
    /// <summary>
    /// 旋转阻尼
    /// </summary>
    public float rotationDamping;
	
    [HideInInspector]
    public Vector3 shakeRange = Vector3.zero;
	
    public float shakeHight;
	
    public float shakeDistance;

    public float addallDamping;

    public float distance = 21f;

    public float height = 15f;
    public float toDistance = 21f;
    public float toHeight = 15f;

    public float heightDamping = 2.0f;

    public float xDamping = 3f;

    public float yDamping = 3f;

    public float zDamping = 3f;

    public float damping = 6.0f;

    public bool smooth = true;
	
    public float allDamping = 4;
	
    private float wantedRotationAngle;
	
    private float wantedHeight;
	
    private float currentRotationAngle;
	
    private float currentHeight;

    Vector3 posTemp;

    Quaternion currentRotation;

    float wantedX;
    float wantedY;
    float wantedZ;

    float currentX;
    float currentY;
    float currentZ;

    Quaternion rotation;
    Vector3 wantedP; Vector3 currentP;

    bool tempss = true;

    public FollowStyle followStyle;

    #region 震动属性
    //震动属性
    public bool shakeTime;

    private Vector3 tempPos;
    private float tempTime;	
	#endregion

    #region 提供外界调用的接口

	public float T_distance
	{
		get{
			return toDistance;
		}
		set{
			toDistance = value;
		}
	}
    public float T_height
	{
		get{
			return toHeight;
		}
		set
		{
			toHeight = value;
		}
	}

    public float T_Yrot
    {
        get
        {
            return t_Yrot;
        }
        set
        {
            t_Yrot = value;
        }
    }

    public float T_YOffset
    {
        get
        {
            return t_YOffset;
        }
        set
        {
            t_YOffset = value;
        }
    }
    #endregion

    void Start()
    {
        // Copies the inspector values into the targets so nothing eases at start, and stops
        // physics from rotating the camera.
        T_distance = distance;
        T_height = height;
        T_YOffset = YOffset;
        T_Yrot = Yrot;

        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    void LateUpdate()
    {
        if (!target || !target.gameObject.activeInHierarchy)
        {
            return;
        }

        // A Lerp factor of deltaTime closes that share of the remaining gap each frame, about 1.7%
        // at 60 fps, so values approach their targets gradually.
        YOffset = Mathf.Lerp(YOffset, T_YOffset, Time.deltaTime);
        distance = Mathf.Lerp(distance, T_distance, Time.deltaTime);
        height = Mathf.Lerp(height, T_height, Time.deltaTime);
        Yrot = Mathf.Lerp(Yrot, T_Yrot, Time.deltaTime);

        if (target.tag == "Player")
        {
			// A newly created child is untagged, so this swap happens only once.
			Transform temp = target.FindChild("MyTarget");
			if(temp == null)
			{
				GameObject go = new GameObject("MyTarget");
				go.transform.parent = target;
				temp = go.transform;
			}		
			target = temp;
        }

        if (target.name == "MyTarget")
        {
            target.transform.localPosition = new Vector3(0, YOffset, 0);
        }
        // Sets yaw to Yrot each frame; in lookat and smoothOri the later look rotation overwrites
        // it.
        this.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, Yrot, this.transform.localEulerAngles.z);

        switch (followStyle)
        {
            case FollowStyle.smooth:

                if (!target || !this.enabled)
                {
                    return;
                }

                wantedX = target.position.x;
                wantedY = target.position.y + height;
                wantedZ = target.position.z - distance;

                wantedP = new Vector3(wantedX, wantedY, wantedZ);
                // Example: allDamping 4 at 0.02 s per frame moves 8% of the way to the goal.
                transform.position = Vector3.Lerp(transform.position, wantedP, allDamping * Time.deltaTime);

                break;
            case FollowStyle.lookat:

                if (target && this.enabled)
                {
                    if (smooth)
                    {
                        rotation = Quaternion.LookRotation(target.position - transform.position);
                        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                    }
                    else
                    {
                        transform.LookAt(target);
                    }
                }
                transform.position += shakeRange;
                break;

            //经过计算后的摄像机始终面向target跟随的对象
            case FollowStyle.smoothOri:
                if (!target || !this.enabled)
                {
                    return;
                }

                wantedRotationAngle = target.eulerAngles.y;
                wantedHeight = target.position.y + height;

                currentRotationAngle = transform.eulerAngles.y;
                currentHeight = transform.position.y;

                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

                currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

                transform.position = target.position;
                // The backward offset uses the camera's current yaw, then the height is replaced
                // with the damped value.
                transform.position -= currentRotation * Vector3.forward * distance;
                posTemp.x = transform.position.x;
                posTemp.y = currentHeight;
                posTemp.z = transform.position.z;
                transform.position = posTemp;

                transform.LookAt(target);
                transform.position += shakeRange;

                break;
        }
    }

    public void SetCameraInFight()
    {	
        toDistance = 17;
        toHeight = 13;
        // Restarting the timer means repeated fights keep the close view until 10 seconds after
        // the last call; normal view uses 22/16, not the 21/15 field defaults.
        CancelInvoke("SetCameraInNormal");
        Invoke("SetCameraInNormal", 10);
    }

    public void SetCameraInNormal()
    {
        toDistance = 22;
        toHeight = 16;
    }
}
