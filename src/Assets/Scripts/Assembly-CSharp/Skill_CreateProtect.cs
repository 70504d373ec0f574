/*
 * Unless isBossFail, casts SkillCreateProtect for this monster every 25 ticks after an 8-second
 * delay, then speaks and laughs.
 */
using UnityEngine;

public class Skill_CreateProtect:Skill_Base {

	
	public override void InitParams ()
	{
		delayTime = 8f;
		CDTime = 25;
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
		StaticFuns.SkillCreateProtect(ME);
		ME.Speak(Localization.Get("CreateProtectSpeak"),3.0f);
		ME.PlayLaugh();
	}
}
