/*
 * Slides the object back and forth with endless HOTween yoyo loops: short trips of 3.7 units, and
 * long trips of 5.5 units while longNum is positive. Step callbacks count legs, switch tweens only
 * after a full round trip, and each long round trip spends one longNum.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class PushingBenchLogic : MonoBehaviour {

    [HideInInspector]
    public bool bBeginLong = false;
    public int longNum;

    private TweenParms ShortParms;
    private TweenParms LongParms;
    private int shortindex = 0;
    private int longindex = 0;

    // Use this for initialization
    private void Start()
    {
        ShortParms = new TweenParms();
        // Offsets are relative, so each tween moves from where it starts; switching only after a
        // full round trip keeps that start the same.
        ShortParms.Prop("position", new Vector3(0f, 0f, -3.7f), true);
        ShortParms.Loops(-1, LoopType.Yoyo);
        ShortParms.Ease(EaseType.EaseOutSine);

        ShortParms.OnStepComplete(ShortComplete);

        HOTween.To(this.transform, 3f, ShortParms);

        LongParms = new TweenParms();
        LongParms.Prop("position", new Vector3(0f, 0f, -5.5f), true);
        LongParms.Loops(-1, LoopType.Yoyo);
        LongParms.Ease(EaseType.EaseInOutQuad);

        LongParms.OnStepComplete(LongComplete);
    }

    private void ShortComplete(TweenEvent e)
    {
        shortindex += 1;
        if (shortindex == 2)
        {
            shortindex = 0;
        }

        if (longNum > 0 && shortindex == 0)
        {
            shortindex = 0;

            // Killing the running tween first keeps two tweens from driving the transform at once.
            HOTween.Kill(transform);

            HOTween.To(this.transform, 4.5f, LongParms);
        }

        // Past -5.5 on z the object is put back at a fixed local position and short loops restart.
        if (this.transform.localPosition.z < -5.5f)
        {
            HOTween.Kill(transform);

            this.transform.localPosition = new Vector3(-0.11f, 1.69f, 1.59f);
            HOTween.To(this.transform, 3f, ShortParms);

            shortindex = 0;
        }
    }

    private void LongComplete(TweenEvent e)
    {

        longindex += 1;
        if (longindex == 2)
        {
            longindex = 0;
        }

        if (longindex == 0)
        {
            // Each long round trip uses one: longNum 2 gives two long round trips, then short
            // loops resume and bBeginLong is cleared.
            longNum -= 1;
            if (longNum <= 0)
            {
                longindex = 0;
                longNum = 0;

                shortindex = 0;

                HOTween.Kill(transform);

                HOTween.To(this.transform, 3f, ShortParms);

                bBeginLong = false;
            }
        }
    }
}
