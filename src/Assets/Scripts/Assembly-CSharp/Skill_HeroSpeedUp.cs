/*
 * Unless isBossFail, casts StaticFuns.SkillHeroSpeedUp for this monster every 100 ticks after an
 * 8-second delay, then speaks, laughs and plays the attack sound.
 */
using UnityEngine;

public class Skill_HeroSpeedUp:Skill_Base {
	public override void InitParams ()
	{
		delayTime = 8f;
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
		StaticFuns.SkillHeroSpeedUp(ME);
		ME.Speak(Localization.Get("HeroSpeedUpMonsterSpeack"),3.0f);
		GetComponent<MonsterEntity>().PlayLaugh();
		AudioManager.Instance.PlayAudio("Music/DoAttack",AudioType.SOUND,null,false,1.0f,false);
	}
}
