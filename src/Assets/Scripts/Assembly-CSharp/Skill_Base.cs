/*
 * Base for monster skills: Start runs the subclass's InitParams, then CheckIfCanDoSkill ticks once
 * per second from delayTime. It fires DoSkill when the cooldown is spent and the monster's z is at
 * most 1.6.
 */
using UnityEngine;

public abstract class Skill_Base : MonoBehaviour
{
	public int skillID;
	//第一次使用的延迟
	public float delayTime;
	//技能CD，持续过上该值时间的时候应该释放技能
	public float CDTime;
	public bool canReapeat = true;
	private float coolDownTime;
	private MonsterEntity me;
	public MonsterEntity ME
	{
		get
		{
			if(me==null)
			{
				me = GetComponent<MonsterEntity>();
			}
			return me;
		}
	}
	public abstract void InitParams();

	public virtual void Start() 
	{
		InitParams();
		InvokeRepeating("CheckIfCanDoSkill",delayTime,1);
	}
	

	public virtual void CheckIfCanDoSkill()
	{
		if(UI_Gold.Instance==null)
		{
			return;
		}
		if(coolDownTime<=0)
		{
			//技能释放限制，包括小怪还没行动，或者有BUFF受控制等
			if(transform.position.z<=1.6f)
			{
				coolDownTime = CDTime;
				DoSkill();
				if(!canReapeat)
				{
					CancelInvoke("CheckIfCanDoSkill");
					
				}
				return;
			}
			
		}
		// Firing skips this decrement, so a CDTime of 60 recasts 61 ticks later.
		coolDownTime -- ;
		
	}
	public abstract void DoSkill();
}
