/*
 * Controls the player's hero character and keeps it reachable through a static instance that Awake
 * sets and ClearInstance clears. Start creates a floating talk label that follows the hero 1.5
 * units above it, then picks the idle animation from the avatar's current hero id. When that id is
 * 2, Start also attaches a HeroSkill_Fashi component, and the three skill methods forward to it.
 * beDoSkill keeps a skill id in the avatar's shared list for a set time and then removes it.
 * Speech is suppressed beyond level 10.
 */
using UnityEngine;
using System.Collections;

/**
主角类
 */
public class HeroEntity : Bodybase {

    /// <summary>
    /// Each Awake overwrites the reference, so the most recently awakened hero wins until
    /// ClearInstance sets it back to null.
    /// </summary>
    static HeroEntity _instance; public static HeroEntity Instance { get { return _instance; } }//单件保证同一时间只有一个主角存在
	public HeroSkill_Fashi hsf;

    [HideInInspector]
    public ENUM_HeroState mHeroState;

    void Awake()
    {
        _instance = this;
    }

    public void ClearInstance()
    {
        _instance = null;
    }

	// Use this for initialization
	void Start () 
    {
        //表情包
        talkObj = Object.Instantiate(ResourcesFactory.Instance.GetOtherReources("Label_NPCTalk")) as GameObject;
        Data_SceneObjs.Instance.AddObjToParty(talkObj, Party.UI);
        FollowSomeThing _fst = talkObj.GetComponent<FollowSomeThing>();
        _fst.FollowerTar = this.gameObject;
        _fst.mOffset = new Vector3(0, 1.5f, 0);
        TalkLabel.transform.localPosition = new Vector3(0, 0, TalkLabel.transform.localPosition.z);
        TalkLabel.transform.localScale = Vector3.zero;
        TalkTween.enabled = false;

        // Hero id 2 plays idle index 1; every other id, including 1, plays index 0.
        if (AGameClient.Instance.myAvatar.CurHeroId==1)
        {
            PlayIdle(0);
        }
        else if (AGameClient.Instance.myAvatar.CurHeroId==2)
        {
            PlayIdle(1);
        }
        else
        {
            PlayIdle(0);
        }

		if(AGameClient.Instance.myAvatar.CurHeroId == 2)
		{
			// Only hero 2 gets the component, so for other heroes the forwarding methods below do
			// nothing and CanFreeHeroSkill returns false.
			hsf = gameObject.AddComponent<HeroSkill_Fashi>();
		}
    }

    void OnDestroy()
    {

    }

    public override IEnumerator beDoSkill(GameObject effectObj, int skillId, float lastTime)
    {

        doSkilledEffectObj = effectObj;
        // The id stays in the avatar-wide list for lastTime seconds, and ClearBeDoSkill then
        // removes it; ClearAllBeDoSkill instead empties the whole list at once.
        AGameClient.Instance.myAvatar.beDoSkillList.Add(skillId);
        yield return new WaitForSeconds(lastTime);
        ClearBeDoSkill( skillId);
    }

    public void ClearAllBeDoSkill()
    {
        if (null != gameObject)
        {
            AGameClient.Instance.myAvatar.beDoSkillList.Clear();
        }
        if (null != doSkilledEffectObj && doSkilledEffectObj.activeSelf)
        {
            // The effect is handed back to the pool under its own name only while it is still
            // active.
            ObjPools.AddInstance(doSkilledEffectObj.name, doSkilledEffectObj, ENUM_RECYCLETYPE.Effect);
        }

    }

    public void ClearBeDoSkill(int skillID)
    {
        if (null != gameObject)
        {
            AGameClient.Instance.myAvatar.beDoSkillList.Remove(skillID);
        }

        if (null != doSkilledEffectObj && doSkilledEffectObj.activeSelf)
        {
            ObjPools.AddInstance(doSkilledEffectObj.name, doSkilledEffectObj, ENUM_RECYCLETYPE.Effect);
        }
    }



    public override void Speak(string tt, float time = 3)
    {
        bool isSpeak = true;
        // The check is strictly greater than 10, so the hero still speaks at level 10.
        if (AGameClient.Instance.mapComponent.Level > 10)//10级后都不会说话
        {
            isSpeak = false;
        }

        if (isSpeak)
        {
            base.Speak(tt, time);
        }

    }

	public void CheackHeroSkillState()
	{
		if (null!= hsf)
		{
			hsf.FashiSkillLogic();
		}
	}

	public void FashiSkillShoot()
	{
		if (null!= hsf)
		{
			hsf.FashiSkillShoot();
		}
	}

	public bool CanFreeHeroSkill()
	{
		if (null != hsf)
		{
			return hsf.CanFreeSkill();
		}
		return false;
	}
}

public enum ENUM_HeroState : int
{
    Normal,
    Free,//闲置状态
    QuickRunning,//快速移动
    CoinSmall,
}
