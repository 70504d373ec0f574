/*
 * Casts every 5 ticks after a random delay of 0 to 4 seconds. SkillMonsterJump runs only on the
 * first cast.
 */
using System;
using UnityEngine;

public class Skill_MonsterJump:Skill_Base {
	
	private bool isStart;
	public override void InitParams ()
	{
		delayTime = UnityEngine.Random.Range(0,5);
		CDTime = 5;
	}
	void OnDestroy()
	{
	}
	public override void DoSkill ()
	{
		if(StaticFuns.isBossFail)
		{
			return;
		}
		if(!isStart)
		{
			//触发一次
			StaticFuns.SkillMonsterJump(ME);
			isStart = true;
		}
		// Range(0,4) gives 0 to 3, so one cast in four speaks.
		if(UnityEngine.Random.Range(0,4)>2)
		{
			ME.Speak(Localization.Get("JumpMonsterSpeack"),3.0f);
			GetComponent<MonsterEntity>().PlayLaugh();
		}
	}
}
