/*
 * Makes the monster in me bounce: a TweenPosition lifts it 1.6 units and back for 3.2 s, then
 * stops, and the jump repeats every 9.2 s until this component is destroyed.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class MonsterJumpLogic : MonoBehaviour
{
    public MonsterEntity me;
    TweenPosition tp;
    // Use this for initialization
    void Start()
    {
        // With no monster nothing is scheduled, so palyJump never runs against a null me.
        if (me == null)
        {
            return;
        }
        tp = me.gameObject.GetComponent<TweenPosition>();
        if (tp == null)
        {
            tp = me.gameObject.AddComponent<TweenPosition>();
            tp.from = Vector3.zero;
            tp.to = new Vector3(0, 1.6f, 0);
            tp.duration = 0.8f;
            // PingPong with 0.8 s per leg gives two full up-and-down bounces within the 3.2 s
            // before OnFinish.
            tp.style = UITweener.Style.PingPong;
            tp.method = UITweener.Method.EaseOut;
        }
        else
        {
            tp.from = Vector3.zero;
            tp.to = new Vector3(0, 1.6f, 0);
            tp.duration = 0.8f;
            tp.style = UITweener.Style.PingPong;
            tp.method = UITweener.Method.EaseOut;
        }
        tp.ResetToBeginning();
        tp.PlayForward();
        CancelInvoke("OnFinish");
        CancelInvoke("palyJump");

        Invoke("OnFinish", 3.2f);
        InvokeRepeating("palyJump", 9.2f, 9.2f);
    }
    void OnDestroy()
    {

        CancelInvoke();
    }
    public void OnFinish()
    {
        if (tp != null)
            tp.enabled = false;
        // Stopping mid-bounce can leave a raised position, so a positive height is snapped back to
        // zero.
        if (this.transform.localPosition.y > 0)
        {
            this.transform.localPosition = Vector3.zero;
        }

    }
    void palyJump()
    {
        if (tp == null)
        {
            tp = me.gameObject.AddComponent<TweenPosition>();
            tp.from = Vector3.zero;
            tp.to = new Vector3(0, 1.6f, 0);
            tp.duration = 0.8f;
            tp.style = UITweener.Style.Once;
            tp.method = UITweener.Method.EaseOut;
        }
        else
        {
            // Reusing the tween keeps the PingPong style set in Start; the Once settings apply
            // only when the tween is missing.
            tp.ResetToBeginning();
        }
        tp.PlayForward();
        Invoke("OnFinish", 3.2f);


    }
}
