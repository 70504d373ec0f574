/*
 * Moves this object from where it stood when PlayToTarget was called toward the target's current
 * position over flyTime seconds. On arrival it hides fireObj and shows hitObj.
 */
using UnityEngine;

/// <summary>
/// 火球：飞向目标，到达后播放爆炸
/// </summary>
public class FireHit : MonoBehaviour {

    public GameObject fireObj;      //飞行中的火球
    public GameObject hitObj;       //命中时的爆炸
    public float flyTime = 1f;      //飞到目标的时间

    private GameObject mTarget;
    private Vector3 mStartPos;
    private float mTime;

    void Update()
    {
        if (mTarget == null)
        {
            return;
        }
        mTime += Time.deltaTime;
        // Lerp tracks a moving target and clamps its factor, so the object lands exactly on the
        // target once mTime passes flyTime.
        transform.position = Vector3.Lerp(mStartPos, mTarget.transform.position, mTime / flyTime);
        if (mTime >= flyTime)
        {
            // Clearing mTarget stops Update, so the switch to the hit effect runs only once.
            mTarget = null;
            if (fireObj != null)
                fireObj.SetActive(false);
            if (hitObj != null)
                hitObj.SetActive(true);
        }
    }

    public void PlayToTarget(GameObject target)
    {
        mTarget = target;
        mStartPos = transform.position;
        mTime = 0f;
        // The object aims only at launch; the flight never turns it again.
        transform.LookAt(target.transform);
        if (fireObj != null)
            fireObj.SetActive(true);
        if (hitObj != null)
            hitObj.SetActive(false);
    }
}
