/*
 * Unless isBossFail, casts StaticFuns.SkillCoinSmall on this monster every 60 ticks after an
 * 8-second delay, then speaks, laughs and plays the attack sound.
 */
using UnityEngine;

public class Skill_CoinSmall:Skill_Base {
	
	public override void InitParams ()
	{
		delayTime = 8f;
		CDTime = 60;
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
		StaticFuns.SkillCoinSmall(ME);
		ME.Speak(Localization.Get("CoinSmallMonsterSpeack"),3.0f);
		GetComponent<MonsterEntity>().PlayLaugh();
		AudioManager.Instance.PlayAudio("Music/DoAttack",AudioType.SOUND,null,false,1.0f,false);
	}
}
