/*
 * Unless isBossFail, calls StaticFuns.SkillEclipse, which takes no monster, every 120 ticks after
 * a 15-second delay, then speaks and laughs.
 */
using UnityEngine;

public class Skill_Eclipse:Skill_Base {
	
	public override void InitParams ()
	{
		delayTime = 15f;
		CDTime = 120;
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
		//开启日食状态//金币血量影响
		StaticFuns.SkillEclipse();
		
		ME.Speak(Localization.Get("EclipseMonsterSpeck"),3.0f);
		GetComponent<MonsterEntity>().PlayLaugh();
	}
}
