/*
 * Drives a timed boss that steals rewards. Start spawns a fire effect carrying BossRobHuoLogic,
 * and publishes itself as Instance so that effect can send items to it. Coins and reward boxes
 * that collide with the boss go back to the pool. Invoke chains BossEnd after 5 seconds and
 * BossDestroy 3 seconds later, an 8-second life.
 */
using UnityEngine;

public class BossRobLogic : Bodybase
{
    GameObject mEffHuo;
    static BossRobLogic _Instance;
    public static BossRobLogic Instance
    {
        get { return _Instance; }
    }
    void Start()
    {
        AudioManager.Instance.PlayAudio("Music/BossTip", AudioType.SOUND);
        // Set before the effect is created, so BossRobHuoLogic finds a non-null Instance.
        _Instance = this;
        Speak(Localization.Get("BossRobTxt"), 3f);
        // Range(0, 3) returns 0, 1 or 2, so huoqiang_1 is picked two times in three.
        if (Random.Range(0, 3) != 2)
        {
            mEffHuo = Factory_Objs.CreateEffect("huoqiang_1");
        }
        else
        {
            mEffHuo = Factory_Objs.CreateEffect("huoqiang_2");
        }
        
        mEffHuo.SetActive(true);
        mEffHuo.transform.localPosition = new Vector3(0, 0, -3.3f);
        mEffHuo.AddComponent<BossRobHuoLogic>();
        Invoke("BossEnd", 5f);
    }

    void OnDestroy()
    {
        // Cleared so BossRobHuoLogic stops sending items once the boss is gone.
        _Instance = null;
        
    }
    void OnCollisionEnter(Collision collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "RewardBox")
        {
            AudioManager.Instance.PlayAudio("Music/bonus1", AudioType.SOUND);
            // Reward boxes and coins go back to the pool under separate recycle types, Other and
            // Gold.
            ObjPools.AddInstance(collisionInfo.gameObject.name, collisionInfo.gameObject, ENUM_RECYCLETYPE.Other);
        }
        if (collisionInfo.gameObject.tag == "Coin")
        {
            AudioManager.Instance.PlayAudio("Music/bonus1", AudioType.SOUND);
            ObjPools.AddInstance(collisionInfo.gameObject.name, collisionInfo.gameObject, ENUM_RECYCLETYPE.Gold);
        }
    }
    void BossEnd()
    {
        Speak(Localization.Get("BossRobEndTxt"), 3f);
        AnimatorCom.Play("LaughSelect");
        Invoke("BossDestroy", 3f);
        AudioManager.Instance.PlayAudio("Music/haha", AudioType.SOUND);
    }
    void BossDestroy()
    {
        AudioManager.Instance.StopEffect("Music/HeartBeat");
        if (!AudioManager.isMuteMusic)
        {
            // Music is turned back on only when the player has not muted it.
            AudioManager.Instance.OpenMusic(false);
        }
        // The counter is raised on every boss destruction.
        AGameClient.Instance.mapComponent.BossCanAttack++;
        Destroy(gameObject);
    }
}
