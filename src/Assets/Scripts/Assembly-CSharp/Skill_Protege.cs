/*
 * Links this monster to others with lasers returned by StaticFuns.SkillProtege and tracks them in
 * mPlList, and Instance exposes the latest one. The first cast builds the list, and if it is empty
 * the skill id becomes -1 and the component is removed. ProtectNumToReduce, given a target
 * monster, retracts and drops its laser. Once the count reaches zero, it gives up the skill and
 * recycles the "hd" effect. DestroyAllEff stops every laser.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skill_Protege:Skill_Base {

	static Skill_Protege _instance;
	public static Skill_Protege Instance
	{
		get{
			return _instance;
		}
	}
	
	public override void InitParams ()
	{
		delayTime = 0.5f;
		CDTime = 20;

		_instance = this;
	}

	void OnDestroy()
	{
		_instance = null;
	}


	public void DestroyAllEff()
	{
		DebugHelper.Log("********************DestroyAllEff");
		for(int i=0;i<mPlList.Count;i++)
		{
			mPlList[i].LasterBeginStop();

			Transform t = ME.monsterPoint.FindChild("hd");

			if(t!=null)
			{
				EffectPlayer ep = t.GetComponent<EffectPlayer>();
				
				if(ep!=null)
				{
					ep.Recycle();
				}
			}
		}
	}

	//保护者类
	bool isStart;
	/// <summary>
	/// A value of -1 means the list was never built, so ProtectNumToReduce does nothing before the
	/// first cast.
	/// </summary>
	int mProNum = -1;

	List<ProtegeLasterLogic> mPlList = new List<ProtegeLasterLogic>();
	
	/// <summary>
	/// 释放技能
	/// </summary>
	public override void DoSkill ()
	{
		if(StaticFuns.isBossFail)
		{
			return;
		}
		if(!isStart)
		{
			mPlList = StaticFuns.SkillProtege(this);
			mProNum = mPlList.Count;
			
			//此处保护者类，1到2条路径处于安全，保护者战斗无效
			if(mProNum<=0)
			{
				ME.Speak(Localization.Get("ProtegeMonsterSpeack2"),3.0f);
				ME.monsterInfo.SkillId = -1;
				GameObject.Destroy(this);
			}
			else
			{
				isStart = true;
			}
		}
		
		ME.Speak(Localization.Get("ProtegeMonsterSpeack"),3.0f);
		GetComponent<MonsterEntity>().PlayLaugh();
	}
	
	void LasterBackByMonsterEntity(MonsterEntity me)
	{
		for(int i = 0;i<mPlList.Count;i++)
		{
			if(mPlList[i].mTarget == me)
			{
				mPlList[i].LasterBeginBack();
				mPlList.RemoveAt(i);
				break;
			}
		}
	}
	
	/// <summary>
	/// 杀死被跟踪的小怪后政策
	/// </summary>
	/// <param name="me">目标小怪</param>
	public bool ProtectNumToReduce(MonsterEntity me)
	{
		DebugHelper.Log("********************ProtectNumToReduce");
		bool isKill = false;
		for(int i=0;i<mPlList.Count;i++)
		{
			// Targets are matched by monsterPoint rather than by entity reference, and only the
			// first match is removed.
			if(mPlList[i].mTarget.monsterPoint == me.monsterPoint)
			{
				mPlList[i].LasterBeginBack();
				mPlList.RemoveAt(i);
				mProNum--;
				isKill = true;
				break;
			}
		}
		//如果没有存活目标
		if(mProNum <= 0 && mProNum!=-1)
		{
			ME.monsterInfo.SkillId = -1;
			ME.Speak(Localization.Get("ProtegeMonsterSpeack1"),3.0f);
			GameObject.Destroy(this);
			Transform t = ME.monsterPoint.FindChild("hd");
			
			if(t!=null)
			{
				EffectPlayer ep = t.GetComponent<EffectPlayer>();
				
				if(ep!=null)
				{
					ep.Recycle();
				}
			}
		}
		return isKill;
	}
}
