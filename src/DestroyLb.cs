/*
 * Plays a floating text label as NGUI position and alpha tweens in one of three styles. From each
 * enable it either destroys itself or, after RecycleTime seconds, hands itself back to ObjPools'
 * UI pool under its GameObject name. PlayAniLbByExp picks its colour from the label text, so the
 * text must be set before that call.
 */
using UnityEngine;

public class DestroyLb : MonoBehaviour
{
    public bool isNeedDestroy;
    public TweenPosition tp;
    public TweenAlpha ts;
    public UILabel lb;

    public float RecycleTime = 3f;
    public Vector3 startLocalPos = Vector3.zero;
	void Start () {
	
	}
    void OnEnable()
    {
        if (isNeedDestroy)
        {
            Destroy(gameObject, RecycleTime);
        }
        else
        {
            // Repeated enables within one lifetime queue only a single Recycle.
            if (!IsInvoking("Recycle"))
            {
                Invoke("Recycle", RecycleTime);
            }
        }
        
    }
    public void PlayAniLb()
    {
        lb.transform.localScale = Vector3.one;
        lb.color = Color.black;
        lb.effectColor = Color.yellow;
        // The label rises from y -50 to 150 at startLocalPos.x; startLocalPos.y is not used in
        // this style.
        tp.from = new Vector3(startLocalPos.x, -50, 0);
        tp.to = new Vector3(startLocalPos.x, 150f, 0);
        // Resetting before PlayForward restarts the tweens from their start when the object is
        // reused from the pool.
        tp.ResetToBeginning();
        tp.PlayForward();
        ts.ResetToBeginning();
        ts.PlayForward();
    }
    public void PlayAniLbByExp()
    {
        lb.transform.localScale = Vector3.one/2f;
        // Compared against the localized text, so the message reads red only when it matches
        // exactly.
        if (lb.text == Localization.Get("CanNotAddExp"))
        {
            lb.color = Color.red;
        }
        else
        {
            lb.color = Color.green;
        }
       
        lb.effectColor = Color.black;
        tp.from = new Vector3(startLocalPos.x, -50, 0);
        tp.to = new Vector3(startLocalPos.x, 190f, 0);
        tp.ResetToBeginning();
        tp.PlayForward();
        ts.ResetToBeginning();
        ts.PlayForward();
    }
    public void PlayAniLbByBoxGold()
    {
        lb.transform.localScale = Vector3.one;
        lb.color = new Color32(255, 255, 0, 255);
        lb.effectColor = Color.red;
        // Unlike the other styles this one offsets from startLocalPos.y: a y of 10 travels from 60
        // to 260.
        tp.from = new Vector3(startLocalPos.x, startLocalPos.y + 50, 0);
        tp.to = new Vector3(startLocalPos.x, startLocalPos.y + 250f, 0);
        tp.ResetToBeginning();
        tp.PlayForward();
        ts.ResetToBeginning();
        ts.PlayForward();
        TweenScale tweensp = GetComponent<TweenScale>();
        if (tweensp != null)
        {
            tweensp.ResetToBeginning();
            tweensp.PlayForward();
        }
    }
    void Recycle()
    {
        // An object that is already inactive, such as one already returned through AddInstance, is
        // not pooled a second time.
        if (gameObject.activeSelf)
        {
            ObjPools.AddInstance(gameObject.name, gameObject, ENUM_RECYCLETYPE.UI);
        }
    }
}
