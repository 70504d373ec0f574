/*
 * Drives a monster that fetches a target object, carries it to a fixed point and drops it, then
 * flies off and destroys itself. Start registers the single Instance, may show a guide speech, and
 * after 1.5 s sets UI_Gold.Instance.IsNeedPick. pickMonsterMove starts a chain of HOTween
 * callbacks that each advance mStep: MoveOverCom, then BeginDropCom, then PickMonsterGoOut via
 * Invoke, ending in MonsterGetOut. Update turns the body according to mStep. A hit from a
 * GoldEntity, or a target that has gone inactive, diverts the chain to MonsterEscape.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core.Easing;
using Holoville.HOTween.Core;

public class PickUpMonster : Bodybase {

    private static PickUpMonster _Instance;

    public static PickUpMonster Instance
    {
        get { return PickUpMonster._Instance; }
    }

    GameObject mPickGo;

    /// <summary>
    /// Phase of the fetch: -1 idle, 0 flying to the target, 1 carrying it to (0, 3, -9), 2
    /// dropping, 3 leaving. Both Update's rotation and the collision check read it.
    /// </summary>
    int mStep = -1;

    void Start()
    {
        _Instance = this;



        TalkLabel.transform.localPosition = new Vector3(0, 0, TalkLabel.transform.localPosition.z);
        TalkLabel.transform.localScale = Vector3.zero;
        TalkTween.enabled = false;

        if (AGameClient.Instance.myAvatar.Level <= 10)
        {
            Instance.Speak(Localization.Get("PickUpMonsterGuide"), 8f);
            talkObj.GetComponentInChildren<UISprite>().spriteName = "icon_itemnum";
            talkObj.GetComponent<FollowSomeThing>().mOffset = new Vector3(0, -1.1f, 0);  
        }

        Invoke("PickStart", 1.5f);
    }

    void PickStart()
    {
        UI_Gold.Instance.IsNeedPick = true;
    }

    void Update()
    {
        switch (mStep)
        {
            // Turns toward the target using the current forward's y instead of the target's
            // height, so the turn follows the horizontal offset.
            case 0:
                //方向
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(mPickGo.transform.position.x - transform.position.x, transform.forward.y, mPickGo.transform.position.z - transform.position.z)), 6 * Time.deltaTime);
                break;
            case 1:
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(0, 3, -9) - transform.position), 3 * Time.deltaTime);
                break;
            case 2:
                break;
            case 3:
                // Faces the exit point v3 chosen by MonsterEscape or PickMonsterGoOut.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(v3 - transform.position), 6 * Time.deltaTime);
                break;
        }
    }

    Vector3 v3 = Vector3.zero;

    void OnCollisionEnter(Collision collisionInfo)
    {
        if (collisionInfo.gameObject.GetComponent<GoldEntity>() != null)
        {
            // Once leaving, further coin hits are ignored so the exit tween is not restarted.
            if (mStep == 3)
            {
                return;
            }

            AnimatorCom.Play("fennu");
            talkObj.GetComponentInChildren<UISprite>().spriteName = "MainUIAtlas_0";
            talkObj.GetComponent<FollowSomeThing>().mOffset = new Vector3(0, 1.5f, 0);  
            MonsterEscape("PickUpMonster4");

        }
    }

    void OnDestroy()
    {
        _Instance = null;
    }

    void MonsterEscape(string strTalk)
    {
        Instance.Speak(Localization.Get(strTalk), 3f);
        // Kills any running tween and cancels a pending PickMonsterGoOut, so the interrupted fetch
        // cannot schedule a second exit; mStep jumps straight to 3.
        Holoville.HOTween.HOTween.Kill(transform);
        CancelInvoke("PickMonsterGoOut");
        mStep = 3;
        // Random.Range with int bounds excludes the upper bound, so i is 0 or 1 and the monster
        // leaves left (-4) or right (4) with equal odds.
        int i = UnityEngine.Random.Range(0, 2);
        if (i == 0)
        {
            v3 = new Vector3(-4f, 3, -9.5f);
        }
        else
        {
            v3 = new Vector3(4f, 3, -9.5f);
        }

        Holoville.HOTween.HOTween.Kill(transform);
        TweenParms parms = new TweenParms();
        parms.Prop("position", v3);
        parms.Ease(EaseType.Linear);
        parms.Loops(1, LoopType.Yoyo);
        parms.OnStepComplete(MonsterGetOut);
        parms.Delay(1);
        HOTween.To(transform, 1, parms);
    }

    public void pickMonsterMove(GameObject go)
    {
        Instance.DisableTalk();

        mPickGo = go;
        // From idle this moves mStep from -1 to 0. The target's position is captured now, so the
        // flight ends where the object was at the time of the call.
        mStep++;
        TweenParms parms = new TweenParms();
        parms.Prop("position", go.transform.position);
        parms.Ease(EaseType.Linear);
        parms.Loops(1, LoopType.Yoyo);
        parms.OnStepComplete(MoveOverCom);
        HOTween.To(transform, 2, parms);

    }

    void MoveOverCom()
    {
        mStep++;
        // If the target was deactivated during the two-second flight, the monster escapes instead
        // of picking it up.
        if (mPickGo.activeSelf)
        {
            mPickGo.transform.parent = transform;
            mPickGo.transform.localPosition = Vector3.zero;
            if (mPickGo.name == StaticFuns.GetBoxRewardNameByType(ENUM_BoxType.Diamond))
            {
                mPickGo.transform.localRotation = Quaternion.Euler(Vector3.zero);
                mPickGo.transform.localPosition = new Vector3(0, -0.5f, 0);
            }
            // While carried, the object loses its Rigidbody and its mesh or box collider is
            // disabled, so physics neither moves it nor lets it collide; BeginDropCom restores
            // both.
            Destroy(mPickGo.GetComponent<Rigidbody>());
            MeshCollider mc = mPickGo.GetComponent<MeshCollider>();

            if (mc != null)
            {
                mc.enabled = false;
            }
            else
            {
                BoxCollider bc = mPickGo.GetComponent<BoxCollider>();

                if (bc != null)
                {
                    bc.enabled = false;
                }
            }

            Holoville.HOTween.HOTween.Kill(transform);
            TweenParms parms = new TweenParms();
            parms.Prop("position", new Vector3(0, 3, -9));
            parms.Ease(EaseType.Linear);
            parms.Loops(1, LoopType.Yoyo);
            parms.OnStepComplete(BeginDropCom);
            parms.Delay(1);
            HOTween.To(transform, 2.5f, parms);
            talkObj.GetComponentInChildren<UISprite>().spriteName = "MainUIAtlas_0";
            talkObj.GetComponent<FollowSomeThing>().mOffset = new Vector3(0, 1.5f, 0);  
            // Range(1, 3) yields 1 or 2, so this line is spoken half the time.
            if (UnityEngine.Random.Range(1, 3) == 1)
            {
                Instance.Speak(Localization.Get("PickUpMonster2"), 3f);
            }
        }
        else
        {

            AnimatorCom.Play("xunzhao");
            MonsterEscape("PickUpMonster5");
        }

    }

    void BeginDropCom()
    {
        mStep++;
        // A new Rigidbody replaces the one destroyed in MoveOverCom, and once the object is
        // unparented, gravity drops it; 0.8 s later the monster leaves.
        Rigidbody rd = mPickGo.AddComponent<Rigidbody>();
        MeshCollider mc = mPickGo.GetComponent<MeshCollider>();

        if (mc != null)
        {
            mc.enabled = true;
        }
        else
        {
            BoxCollider bc = mPickGo.GetComponent<BoxCollider>();

            if (bc != null)
            {
                bc.enabled = true;
            }
        }

        mPickGo.transform.parent = null;
        rd.useGravity = true;
        rd.isKinematic = false;

        Invoke("PickMonsterGoOut", 0.8f);
    }

    void PickMonsterGoOut()
    {
        mStep++;
        int i = UnityEngine.Random.Range(0, 2);

        if (i == 0)
        {
            v3 = new Vector3(-4f, 3, -9.5f);
        }
        else
        {
            v3 = new Vector3(4f, 3, -9.5f);
        }

        Holoville.HOTween.HOTween.Kill(transform);
        TweenParms parms = new TweenParms();
        parms.Prop("position", v3);
        parms.Ease(EaseType.Linear);
        parms.Loops(1, LoopType.Yoyo);
        parms.OnStepComplete(MonsterGetOut);
        parms.Delay(1);
        HOTween.To(transform, 3, parms);
        if (UnityEngine.Random.Range(1, 3) == 1)
        {
            Instance.Speak(Localization.Get("PickUpMonster3"), 3f);
        }
    }

    void MonsterGetOut()
    {
        Holoville.HOTween.HOTween.Kill(transform);
        // Destroy takes effect at the end of the frame. OnDestroy then clears Instance, so a later
        // PickUp box calls Skill_PickUpMonster again instead of banking an item.
        Destroy(gameObject);

        if (talkObj != null)
        {
            ObjPools.AddInstance(talkObj.name, talkObj, ENUM_RECYCLETYPE.UI);
        }

        mStep = -1;
    }

    
}
