/*
 * Raises this object 3.5 units relative to its current position over 2 s, holds it for the time
 * given to StarRoseWall, then lowers it 3.5 units over 2 s. UpComplete schedules the descent with
 * the stored delay, so Start must build both TweenParms before StarRoseWall is called. The camera
 * shakes when a rise starts below local y 0 and on each descent.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core.Easing;
using Holoville.HOTween.Core;

public class WallLogic : MonoBehaviour 
{

    TweenParms UpParms;
    TweenParms DownParms;

	// Use this for initialization
	void Start () 
    {

        UpParms = new TweenParms();
        UpParms.Prop("position", new Vector3(0, 3.5f, 0), true);
        UpParms.Loops(1, LoopType.Yoyo);
        UpParms.Ease(EaseType.EaseInOutQuad);
        UpParms.OnStepComplete(UpComplete);


        DownParms = new TweenParms();
        DownParms.Prop("position", new Vector3(0, -3.5f, 0), true);
        DownParms.Loops(1, LoopType.Yoyo);
        DownParms.Ease(EaseType.EaseInOutQuad);
        DownParms.OnStepComplete(DownComplete);
	}

    public void StarRoseWall(float time)
    {

        // A call during the hold only restarts the countdown to the descent with the new time,
        // without raising the wall again.
        if (IsInvoking("Invoke_DownWallBegin"))
        {
            CancelInvoke("Invoke_DownWallBegin");
            Invoke("Invoke_DownWallBegin", time);
            return;
        }

        HOTween.To(transform, 2, UpParms);

        mDelayTime = time;

        if (transform.localPosition.y < 0)
        {
            StaticFuns.ShakeCamera(0f, 0.05f, 0f, 2.2f);
        }
    }

    

    float mDelayTime = 2;
    void Invoke_DownWallBegin()
    {
        
        HOTween.To(transform, 2, DownParms);

        StaticFuns.ShakeCamera(0f, 0.05f, 0f, 1.2f);
    }

    void UpComplete()
    {
        Holoville.HOTween.HOTween.Kill(transform);

        Invoke("Invoke_DownWallBegin", mDelayTime);

    }

    void DownComplete()
    {
        Holoville.HOTween.HOTween.Kill(transform);
    }
}
