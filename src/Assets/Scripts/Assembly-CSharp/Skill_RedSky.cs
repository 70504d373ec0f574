/*
 * Unless isBossFail, calls StaticFuns.Skill_RedSky every 100 ticks after a 3-second delay, then
 * speaks and laughs.
 */
using UnityEngine;

public class Skill_RedSky:Skill_Base {
	
	public override void InitParams ()
	{
		delayTime = 3f;
		CDTime = 100;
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
		//开启赤红之空技能，//金币与血量影响
		StaticFuns.Skill_RedSky();
		ME.Speak(Localization.Get("RenSkyMonsterSpeck"),3.0f);
		GetComponent<MonsterEntity>().PlayLaugh();
	}
}
