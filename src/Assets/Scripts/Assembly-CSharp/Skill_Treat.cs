/*
 * Unless isBossFail, passes this skill to StaticFuns.SkillTreat every 10 ticks after a 4-second
 * delay, then speaks and laughs.
 */
using UnityEngine;

public class Skill_Treat:Skill_Base {
	
	public override void InitParams ()
	{
		delayTime = 4f;
		CDTime = 10;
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
		//实现具体技能体
		StaticFuns.SkillTreat(this);
		ME.Speak(Localization.Get("TreatMonsterSpeack"),3.0f);
		GetComponent<MonsterEntity>().PlayLaugh();
	}
}
