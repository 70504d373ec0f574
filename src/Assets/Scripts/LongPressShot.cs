/*
 * Turns presses and drags on a UI object into gesture callbacks on mLpCallBaack. A press fires a
 * tap at once, unless shouldJudgeSwap is true. In that case the tap waits for release, so OnDrag
 * can report a swipe instead. Holding past 0.3 s marks the gesture as Tap, and Update then repeats
 * taps for as long as the press lasts.
 */
using UnityEngine;

public class LongPressShot : MonoBehaviour
{
    private bool isPress = false;
    private GestureType gestureType;
    private float tempTime;
    private float _longClickDuration = 0.25f;
    private float swapValue = 40f;
	/// <summary>
	/// Time of the last fired tap. Starting at -1 means the first press always passes the 0.3 s gap
	/// check, since realtimeSinceStartup minus -1 is at least 1.
	/// </summary>
	private float _lastPress = -1;
    public LpCallBaack mLpCallBaack;

    void Start()
    {
        
    }

    //按下
    void OnPress(bool pressed)
    {
	  if (pressed)
	  {
	    gestureType = GestureType.None;
		// Taps closer than 0.3 s apart are dropped. While swipes are being judged, the tap is
		// deferred to the release branch instead.
		if(Time.realtimeSinceStartup - _lastPress > 0.3f )
		{
			if(!shouldJudgeSwap())
			{
				_lastPress = Time.realtimeSinceStartup;
				DoLongPress(true);
			}
		}

        isPress = true;
        Invoke("SetTapType", 0.3f);
      }
      else
      {
		 // Stops a pending SetTapType, so a release within 0.3 s leaves gestureType at None and
		 // can fire the deferred tap.
		 CancelInvoke();
         if (gestureType == GestureType.None)
         {
			if(Time.realtimeSinceStartup - _lastPress > 0.3f)
			{
				if(shouldJudgeSwap())
				{
					_lastPress = Time.realtimeSinceStartup;
					DoLongPress(true);
				}
			}
		 }

        gestureType = GestureType.None;
        isPress = false;
      }

    }

    bool shouldJudgeSwap()
    {
        if (StaticFuns.RewardCL.isCreatingReward || HeroEntity.Instance.CanFreeHeroSkill())
        {
            return true;
        }
        return false;
    }

    void SetTapType()
    {
        gestureType = GestureType.Tap;
    }

    void OnDrag(Vector2 dlta)
    {
        if (!shouldJudgeSwap())
        {
            return;
        }

        // Any judged drag, even one below swapValue, cancels the pending SetTapType, so a held
        // press that moves never starts repeating taps.
        CancelInvoke();
          
          if (dlta.magnitude < swapValue)
          {
            return;
          }

          // Only the first qualifying drag of a press is reported; after that gestureType is no
          // longer None.
          if (gestureType != GestureType.None)
          {
            return;
          }
          
          if (Mathf.Abs(dlta.x) > Mathf.Abs(dlta.y))
          {
            if (dlta.x > 0)
            {
              gestureType = GestureType.RightSwap;
              if (mLpCallBaack != null)
              {
                mLpCallBaack(GestureType.RightSwap);
              }
            }
            else
            {
              gestureType = GestureType.LeftSwap;
              if (mLpCallBaack != null)
              {
                mLpCallBaack(GestureType.LeftSwap);
              }
            }
          }
          else
          {
            if (dlta.y > 0)
            {
              gestureType = GestureType.UpSwap;
                if (mLpCallBaack != null)
                {
                    mLpCallBaack(GestureType.UpSwap);
                }
            }
            else
            {
              gestureType = GestureType.DownSwap;
                if (mLpCallBaack != null)
                {
                    mLpCallBaack(GestureType.DownSwap);
                }
            }
          }
    }


    void Update()
    {
        if (isPress)
        {
            tempTime += Time.deltaTime;

            // tempTime counts from the press, so the first repeat comes just over 0.4 s after it
            // and later ones every 0.4 s.
            if (tempTime > 0.4f && gestureType == GestureType.Tap)
            {
                DoLongPress();
                tempTime = 0;
            }
        }
        else
        {
            tempTime = 0;
        }

    }

    void DoLongPress(bool first = false)
    {
        if (mLpCallBaack != null)
        {
            mLpCallBaack(GestureType.Tap);
            // Only the immediate tap of a press shows the effect; repeats from Update pass first
            // as false.
            if (first)
            {
                Vector3 v3 = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
                GameObject obj =  Factory_Objs.CreateEffect("CFX_Hit_B Blue", null);
                obj.transform.position = v3;
                obj.transform.parent = UI_Gold.Instance.transform.Find("BasePanel/Center");
                obj.SetActive(true);
                obj.GetComponent<EffectPlayer>().ResetDestroyTime(0.3f);
            }
        }
    }
    public delegate void LpCallBaack(GestureType type);
}
