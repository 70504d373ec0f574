/*
 * Drives a stretchy touch indicator from the Gesture touch events it subscribes to while enabled.
 * OnTouchDown anchors the start point and resets the bones, and OnTouch tracks the finger as the
 * end point. OnTouchUp either plays a short tap animation or leaves UpdateBunble to pull the end
 * point back. Each frame UpdateBunble moves sliceBone to the end point and squashes scaleBone by
 * how far the stretch exceeds circleRadius.
 */
using UnityEngine;

public class SlimeController : MonoBehaviour
{
    public Transform bunbleObj;
	/// <summary>
	/// 骨骼物体
	/// </summary>
	public Transform sliceBone;
	/// <summary>
	/// 模型的物体
	/// </summary>
	public Transform scaleBone;
	
	/// <summary>
	/// 手指按压的物体
	/// </summary>
	public GameObject meshObj;
	/// <summary>
	/// The paopao0. 点击效果
	/// </summary>
	public GameObject paopao01;
	public GameObject paopao02;
	public GameObject paopao03;
	
    /// <summary>
    /// The light point.
    /// </summary>
    GameObject lightPoint;
    TweenScale ts;
	//手指起始位置
	Vector3 fingerStartPosition = Vector3.zero;
	//手指终点位置
	Vector3 fingerEndPosition = Vector3.zero;
	/// <summary>
	/// The circle radius. 圆形初始区域半径
	/// </summary>
	public static float circleRadius = 0.16f;
	/// <summary>
	/// The recover speed. 恢复速度
	/// </summary>
	public static float recoverSpeed = 1.0f;
	/// <summary>
	/// 指示物体的原始大小
	/// </summary>
	private  Vector3 originalScale = new Vector3(4.77642f, 4.77642f, 4.77642f);

	/// <summary>
	/// Same x and y as originalScale with a flatter z; UpdateBunble lerps toward it as the stretch
	/// grows.
	/// </summary>
	private Vector3 maxScale = new Vector3(4.77642f, 4.77642f, 3.5f);
	
	bool isPressing = false;

	private Vector3 originalBonePos;

	void Start()
	{
		DisableTapAnimation();
		meshObj.SetActive(false);
        lightPoint = TransHelper.FindInChild(transform, "lightPoint", true).gameObject;
        ts = lightPoint.GetComponent<TweenScale>();
        lightPoint.SetActive(false);
		// These fields are static, so the values set here apply to every SlimeController and
		// replace the initialisers.
		circleRadius = 0.13f;
        recoverSpeed = 6;
	}

	void DisableTapAnimation()
	{
		// Also cancels pending ShowTap calls, so a new touch down cuts a running tap animation
		// short.
		CancelInvoke();
		paopao01.SetActive(false);
		paopao02.SetActive(false);
		paopao03.SetActive(false);
		meshObj.SetActive(true);
	}

	void ShowTapAnimation()
	{
		meshObj.SetActive(false);
		// Frames run 1, 2, 3, 2 at 50 ms steps, then DisableTapAnimation hides them and shows
		// meshObj again at 0.25 s.
		Invoke("ShowTap1", 0.05f);
		Invoke("ShowTap2", 0.1f);
		Invoke("ShowTap3", 0.15f);
		Invoke("ShowTap2", 0.2f);
		Invoke("DisableTapAnimation", 0.25f);

	}

	void ShowTap1()
	{
		paopao01.SetActive(true);
		paopao02.SetActive(false);
		paopao03.SetActive(false);
	}
	void ShowTap2()
	{
		paopao01.SetActive(false);
		paopao02.SetActive(true);
		paopao03.SetActive(false);
	}

	void ShowTap3()
	{
		paopao01.SetActive(false);
		paopao02.SetActive(false);
		paopao03.SetActive(true);
	}

	
	/// <summary>
	/// 初始化事件处理器
	/// </summary>
	void OnEnable()
	{
		Gesture.onTouchE +=  OnTouch;
		Gesture.onTouchDownE += OnTouchDown;
        Gesture.onTouchUpE += OnTouchUp;
        // Captured here so OnTouchDown can return the bone to its resting place after a previous
        // stretch.
        originalBonePos = sliceBone.localPosition;
	}
	/// <summary>
	/// 移除事件处理器
	/// </summary>
	void OnDisable()
	{
		Gesture.onTouchE -= OnTouch;
		Gesture.onTouchDownE -=  OnTouchDown;
        Gesture.onTouchUpE -= OnTouchUp;
	}

	void OnTouch(Vector2 pos)
	{
		isPressing = true;
		fingerEndPosition = TransHelper.TranslateScreenPosToWorldPos(pos);

		fingerEndPosition.z = bunbleObj.transform.position.z;
        Vector3 v3 = Vector3.one;
        float i = Vector3.Distance(fingerEndPosition, fingerStartPosition);
         
        // Past the radius, the light point's tween grows with distance. A distance of 0.5 gives 1
        // + 0.5 × 1.2 = 1.6, tweening from (1.6, 1.6, 1) to 1.3 times that. The factor stops at
        // 2.5 from a distance of 1.25.
        if (i > circleRadius)
        {
            float temp = 1 + i * 1.2f;
            temp = temp > 2.5f ? 2.5f : temp;
            v3 = new Vector3(temp, temp, 1f);
        }

        ts.from = v3;
        ts.to = v3*1.3f;

        if (!lightPoint.activeSelf && i > 0.01f)
        {
            lightPoint.SetActive(true);
        }
        lightPoint.transform.position = fingerEndPosition;
    }

	void OnTouchDown(Vector2 pos)
	{
        isPressing = true;
		if(!meshObj.activeSelf)
		{
			meshObj.SetActive(true);
		}
		DisableTapAnimation();
		iTween.FadeTo(meshObj, 1f, 0.2f);
        iTween.PunchScale(bunbleObj.gameObject, new Vector3(1.2f, 1.2f, 0.0f), 0.5f);
		  
		fingerStartPosition = TransHelper.TranslateScreenPosToWorldPos(pos);
		fingerStartPosition.z = bunbleObj.transform.position.z;
		fingerEndPosition = fingerStartPosition;
		//起始位置是手指按下的位置.
		bunbleObj.transform.position = fingerStartPosition;
		scaleBone.localScale = originalScale;
        sliceBone.localPosition = originalBonePos;
	}

	void OnTouchUp(Vector2 pos)
	{
		isPressing = false;
        lightPoint.SetActive(false);
        Vector3 lineVec = fingerEndPosition - fingerStartPosition;
		float lineLen = lineVec.magnitude;
		// A release within the radius counts as a tap; a longer stretch is left for UpdateBunble
		// to spring back.
		if(lineLen <= circleRadius)
		{
			ShowTapAnimation();
			iTween.FadeTo(meshObj, 0.0f, 0.5f);
			 iTween.PunchScale(bunbleObj.gameObject, new Vector3(1.2f, 1.2f, 0.0f), 0.5f);
		}
    }

	void DisableBunble()
	{
		bunbleObj.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		UpdateBunble();
	}

    void UpdateBunble()
    {
        Vector3 lineVec = fingerEndPosition - fingerStartPosition;
        float lineLen = lineVec.magnitude;
        if (lineLen >= circleRadius)
        { 
            if (!isPressing)
            {

                if (lineLen > circleRadius)
                {
                    Vector3 dpos = fingerStartPosition - fingerEndPosition;
                    // Released: each frame the end point moves 0.1 × recoverSpeed of the way back,
                    // which is 60% with the 6 set in Start. From a distance of 1.0 that gives 0.4,
                    // then 0.16. The next step, 0.064, would fall inside 0.13, so the else branch
                    // snaps it to the rim.
                    dpos = fingerEndPosition + dpos * 0.1f * recoverSpeed; 
                    if (Vector3.Distance(dpos, fingerStartPosition) > circleRadius)
                    {
                        fingerEndPosition = dpos;
                    }
                    else
                    { 
                        Vector3 dpos1 = fingerStartPosition + lineVec * (circleRadius / lineLen);
                        // Once snapped, the end point equals dpos1, so the punch and fade play
                        // once per release.
                        if (dpos1 != fingerEndPosition)
                        { 
                            iTween.PunchScale(bunbleObj.gameObject, new Vector3(1.2f, 1.2f, 0.0f), 0.5f);

                            fingerEndPosition = dpos1;

                            iTween.FadeTo(meshObj, 0f, 0.5f);
                        }
                    }
                }
            } 
            else
            {
                // While held, the indicator turns so its right axis points along the drag in the
                // screen plane.
                lineVec.z = 0;
                lineVec = lineVec.normalized;  
                bunbleObj.right = lineVec; 
            }

            Vector3 v3p = new Vector3(fingerEndPosition.x, fingerEndPosition.y, sliceBone.transform.position.z);
            sliceBone.transform.position = v3p;
            // Lerp clamps its factor to 0..1, so the squash is full at one unit beyond the radius.
            // At 0.5 beyond, z is about 4.138.
            scaleBone.localScale = Vector3.Lerp(originalScale, maxScale, lineLen - (circleRadius));
        }
    }
} 
