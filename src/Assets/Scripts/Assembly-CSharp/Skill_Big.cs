/*
 * A monster skill that, on its first use, casts SkillBigMonster on every living monster whose x
 * scale is above 0.8.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skill_Big:Skill_Base {
	
	private bool isStart;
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
		if(!isStart)
		{
			List<MonsterEntity> mes = new List<MonsterEntity>();
			//找到所有存活的怪物
			mes = StaticFuns.GetAllLifeMonster();
			for (int i =0;i<mes.Count;i++)
			{
				if(mes[i].transform.localScale.x>0.8f)
				{
					StaticFuns.beDoSkill(mes[i],(int)ENUM_MonsteSkill.SkillBigMonster);
				}
			}
			isStart = true;
			
		}
		// The speech and laugh run on every call, while the cast itself runs only once.
		ME.Speak(Localization.Get("BigMonsterSpeack"),3.0f);
		GetComponent<MonsterEntity>().PlayLaugh();
	}
}
