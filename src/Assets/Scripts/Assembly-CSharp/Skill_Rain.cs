/*
 * A one-time monster skill that starts rain weather, counts rain on boss levels, and resets the
 * monster's Rain SkillId to 0.
 */
using UnityEngine;

public class Skill_Rain:Skill_Base {
	
	public override void InitParams ()
	{
		delayTime = 3f;
		canReapeat = false;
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
		StaticFuns.DoChangeWeather(StaticFuns.CreateNewMapBuffBySkillID(ENUM_MonsteSkill.Rain));
		ME.PlayLaugh();
		//说话
		ME.Speak(Localization.Get("RainMonsterSpeack"),3.0f);

		if(AClientApis.isBossLevel())
		{
			// RainWeather allows its lightning strike only while this count is at most 2.
			AGameClient.Instance.myAvatar.curChapterRainCount++;
		}

		if(ME != null && ME.monsterInfo != null && (ME.monsterInfo).SkillId == (int)ENUM_MonsteSkill.Rain)
		{
			ME.monsterInfo.SkillId = 0;
		}

	}
}
