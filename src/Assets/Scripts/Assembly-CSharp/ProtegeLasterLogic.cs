/*
 * Animates a laser from mStartPoint towards mTarget as a state machine run in Update. After
 * LasterInit, the beam length pd grows by mSpeed per second in Att and shrinks in Back, and the Z
 * scale shows it as pd/8. Stop hands the object back to ObjPools and removes this component, while
 * suspended holds the beam still.
 */
using UnityEngine;

public class ProtegeLasterLogic:MonoBehaviour
{

	public MonsterEntity mTarget;
	MonsterEntity mStartPoint;

	public ENUM_LaserAttType mAttType = ENUM_LaserAttType.Stop;
	float pd ;

	int mLasterType;

	Vector3 hight = new Vector3(0, 0.75f, 0);

	public float mSpeed = 10f;

	void Start ()
	{
		// Overrides the Stop default, so the beam starts growing on its first frame.
		mAttType = ENUM_LaserAttType.Att;
	}



	public void LasterInit(MonsterEntity start,MonsterEntity tar,int type)
	{
		mLasterType = type;
		mStartPoint = start;
		mTarget = tar;
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch(mAttType)
		{
		case ENUM_LaserAttType.Att:LaserAtt();break;
		case ENUM_LaserAttType.Back:LaserBack();break;
		case ENUM_LaserAttType.Stop:
				if(gameObject.activeSelf)
			{
				ObjPools.AddInstance(gameObject.name,gameObject,ENUM_RECYCLETYPE.Effect);
				}
			Destroy(this);
				break;

		case ENUM_LaserAttType.suspended:
			break;
		}
	}
	void LaserAtt()
	{
		if(null == mTarget)
		{
			return;
		}
		transform.rotation = Quaternion.Slerp(transform.rotation,
		                                      Quaternion.LookRotation(mTarget.transform.position + hight - transform.position),
		                                      20 * Time.deltaTime );
		// The beam stops growing 0.2 short of the distance between the two monsters.
		float d = Vector3.Distance(mStartPoint.transform.position,mTarget.transform.position) - .2f;
		
		if(pd < d)
		{
			pd += Time.deltaTime*mSpeed;
		}
		else
		{
			mAttType =  ENUM_LaserAttType.suspended;
			if(mLasterType == 1)
			{
				StaticFuns.beDoSkill(mTarget,(int)ENUM_MonsteSkill.SkillDelete);
				LasterBeginBack();
			}
			else
			{
				// Other types cut both HP values to 60%, so 100 of 200 becomes 60 of 120, and the
				// beam stays suspended.
				mTarget.maxHP *= .6f;
				mTarget.curHP *= .6f;
			}
		}
		
		
		float s = pd / 8;
		transform.localScale = new Vector3(3,1,s);
		
	}

	public void LasterBeginStop()
	{
		mAttType = ENUM_LaserAttType.Stop;
	}

	public void LasterBeginBack()
	{
		mAttType = ENUM_LaserAttType.Back;
	}
	
	void LaserBack()
	{
		
		if(pd > 0)
		{
			pd -= Time.deltaTime*mSpeed;
		}
		else
		{
			pd = 0;
			mAttType = ENUM_LaserAttType.Stop;
		}
		
		float s = pd / 8;
		transform.localScale = new Vector3(3,1,s);
	}
}
