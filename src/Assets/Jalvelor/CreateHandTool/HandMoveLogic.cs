/*
 * Plays a looping hand-movement hint on the tpHand tween. Each time the object is enabled, it
 * shows either the left/right sprites or the forward sprite and sets the matching localized label.
 * In left/right mode, MoveLeftRight and onFinish1 chain through the shared onFinish delegate: each
 * plays once, and when it finishes it calls the other by method name. Forward mode uses one
 * looping tween instead.
 */
using UnityEngine;

public class HandMoveLogic : MonoBehaviour {

    public GameObject spleft;
    public GameObject spRight;
    public GameObject spForward;
    public TweenPosition tpHand;
    public UILabel lbmiaoshu;
    public bool isRightAndLeft = true;

    /// <summary>
    /// Each left/right step points this one delegate at the other step before attaching it, so the
    /// two tweens alternate without end.
    /// </summary>
    EventDelegate onFinish = new EventDelegate();



	void Start () {
	
	}

    void OnEnable()
    {
        if (isRightAndLeft)
        {
            spleft.SetActive(true);
            spRight.SetActive(true);
            spForward.SetActive(false);
            lbmiaoshu.text = Localization.Get("handGuideMove1");
            MoveLeftRight();
        }
        else
        {
            spleft.SetActive(false);
            spRight.SetActive(false);
            spForward.SetActive(true);
            lbmiaoshu.text = Localization.Get("handGuideMove2");
            MoveForward();
        }

    }

    public void MoveLeftRight()
    {
        onFinish.target = this;
        onFinish.methodName = "onFinish1";
        tpHand.duration = 2;
        tpHand.delay = 0;
        tpHand.from = Vector3.zero;
        tpHand.to = new Vector3(150, 0, 0);
        tpHand.style = TweenPosition.Style.Once;
        tpHand.method = TweenPosition.Method.EaseOut;
        // Clearing before adding keeps a single callback attached, and ResetToBeginning makes
        // PlayForward start again from `from` after a finished run.
        tpHand.onFinished.Clear();
        tpHand.onFinished.Add(onFinish);
        tpHand.ResetToBeginning();
        tpHand.PlayForward();
    }

    public void onFinish1()
    {
        onFinish.target = this;
        onFinish.methodName = "MoveLeftRight";

        tpHand.duration = 2;
        tpHand.delay = 0;
        tpHand.from = Vector3.zero;
        // Both steps start at zero, so the hand sweeps 0 to 150 and then 0 to -150.
        tpHand.to = new Vector3(-150, 0, 0);
        tpHand.style = TweenPosition.Style.Once;
        tpHand.method = TweenPosition.Method.EaseOut;
        tpHand.onFinished.Clear();
        tpHand.onFinished.Add(onFinish);
        tpHand.ResetToBeginning();
        tpHand.PlayForward();
    }

    public void MoveForward()
    {
        tpHand.duration = 2;
        tpHand.delay = 0;
        tpHand.from = Vector3.zero;
        tpHand.to = new Vector3(0, 130, 0);
        // Loop style repeats the 0 to (0,130,0) move by itself.
        tpHand.style = TweenPosition.Style.Loop;
        tpHand.method = TweenPosition.Method.EaseOut;
        tpHand.onFinished.Clear();
        tpHand.onFinished.Add(onFinish);
        tpHand.ResetToBeginning();
        tpHand.PlayForward();
    }

}
