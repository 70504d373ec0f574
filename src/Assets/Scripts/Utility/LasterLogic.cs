/*
 * Animates a healing beam from one monster to another as a small state machine run in Update.
 * After LasterInit sets the endpoints, the Att state turns the beam toward the target and grows
 * its length pd at mSpeed per second until it spans the two monsters. It then heals the target
 * once and pauses; half a second later Back shrinks it to zero. Stop returns the object to the
 * effect pool and removes this component.
 */
using UnityEngine;

public class LasterLogic : MonoBehaviour {

    Vector3 hight = new Vector3(0, 0.75f, 0);
    public ENUM_LaserAttType mAttType = ENUM_LaserAttType.Stop;

    public float mSpeed = 10f;
    MonsterEntity mTarget;
    MonsterEntity mStartPoint;
    float pd = 0f;
    // Use this for initialization
    void Start () {
        mAttType = ENUM_LaserAttType.Att;
    }

    public void LasterInit( MonsterEntity start, MonsterEntity tar)
    {
        mStartPoint = start;
        mTarget = tar;
        // Scales the aim offset above the target by the target's X scale; for example, 2 gives (0,
        // 1.5, 0).
        hight = hight * tar.transform.localScale.x;
    }

    // Update is called once per frame
    void Update () {
        switch (mAttType)
        {
            case ENUM_LaserAttType.Att:
                LaserAtt();
                break;
            case ENUM_LaserAttType.Back:
                LaserBack();
                break;
            case ENUM_LaserAttType.Stop:
                if (this.gameObject.activeSelf)
                    ObjPools.AddInstance(gameObject.name, gameObject, ENUM_RECYCLETYPE.Effect);
                // Destroy removes only this script; the game object itself goes to the pool.
                Destroy(this);
                break;
            case ENUM_LaserAttType.suspended:
                break;
        }
    }


    void LaserAtt()
    {
        if(null == mTarget)
        {
            // A lost target skips the heal and retracts the beam.
            mAttType = ENUM_LaserAttType.Back;
            return;
        }
        this.transform.rotation =  Quaternion.Slerp(this.transform.rotation,Quaternion.LookRotation(mTarget.transform.position + hight  - this.transform.position),25 *  Time.deltaTime);

        // Length is measured between the two monsters, not from the beam, with 0.2 taken off.
        float distance = Vector3.Distance(mStartPoint.transform.position, mTarget.transform.position) - 0.2f;

        if (pd < distance)
        {
            // For example, monsters 5 apart give 4.8; at mSpeed 10 the beam reaches that in about
            // 0.48 s and may overshoot by one frame's step.
            pd += Time.deltaTime * mSpeed;
        }
        else
        {
            // suspended leaves Update idle, so the heal below runs once and the beam keeps its
            // length until Invoke_BeginBack.
            mAttType = ENUM_LaserAttType.suspended;
            Invoke("Invoke_BeginBack",0.5f);

            GameObject effectObj = Factory_Objs.CreateEffect("HpTreat");
            effectObj.transform.parent = mTarget.monsterPoint;
            effectObj.transform.localPosition = new Vector3(0f, 0.25f, 0f);
            effectObj.SetActive(true);
            effectObj.GetComponent<EffectPlayer>().ResetDestroyTime(2f);
            if (mTarget.monsterType == ENUM_MonsterType.BOSS)
            {
                mTarget.AddMonsterHP(0.033f);
            }
            else
            {
                mTarget.AddMonsterHP(0.2f);
            }
        }
        // pd becomes the local Z scale; pd 4.8 gives a Z scale of 0.6.
        float zbox = pd / 8f;
        this.transform.localScale = new Vector3(3f,1f, zbox);
    }
    void Invoke_BeginBack()
    {
        mAttType = ENUM_LaserAttType.Back;
    }
    void LaserBack()
    {
        if (pd > 0)
        {
            pd -= Time.deltaTime * mSpeed;
        }
        else
        {
            pd = 0f;
            mAttType = ENUM_LaserAttType.Stop;

        }
        float zbox = pd / 8f;
        this.transform.localScale = new Vector3(3f,1f, zbox);
    }
}
