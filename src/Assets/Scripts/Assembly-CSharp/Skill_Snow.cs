/*
 * Casts once, 3 seconds in. It applies a weather buff made for the Snow skill, laughs and speaks,
 * counts the snow on boss levels, and resets a skill id of 3 to 0.
 */
using UnityEngine;

public class Skill_Snow:Skill_Base {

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
		StaticFuns.DoChangeWeather(StaticFuns.CreateNewMapBuffBySkillID(ENUM_MonsteSkill.Snow));
		
		ME.PlayLaugh();
		//说话
		ME.Speak(Localization.Get("SnowMonsterSpeak"),3.0f);


		if(AClientApis.isBossLevel())
		{
			AGameClient.Instance.myAvatar.curChapterSnowCount++;
		}

		if(ME != null && ME.monsterInfo != null && (ME.monsterInfo).SkillId == 3)
		{
			ME.monsterInfo.SkillId = 0;
		}
	}
}
