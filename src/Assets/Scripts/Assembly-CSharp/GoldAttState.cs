/*
 * On collision, plays the hit object's "beating" animation followed by "idle" and the first
 * AudioSource whose clip is named "beating", then takes 0.5 off its MonsterLogic blood bar. At
 * zero or below, it plays "death" and starts the monster's delayed removal. The component then
 * destroys itself, so it acts on one hit.
 */
using UnityEngine;

public class GoldAttState:MonoBehaviour
{
	void Start ()
	{
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if(null == collision.gameObject)
		{
			GameObject.Destroy( this);
			return;
		}
	
		Animation a = collision.gameObject.GetComponent<Animation>();
		if(null == a)
		{
			GameObject.Destroy( this);
			return;
		}
		a.Play("beating");
		a.PlayQueued("idle");
		                            
		AudioSource[] audios = collision.gameObject.GetComponents<AudioSource>();
		if(audios == null)
		{
			GameObject.Destroy( this);
			return;
		}
		
		for(int i = 0; i<audios.Length;i++)
		{
			if(audios[i].clip.name=="beating")
			{
				audios[i].Play();
				break;
			}
		}

		
		
		
		MonsterLogic ml = collision.gameObject.GetComponent<MonsterLogic>();
		if(null == ml)
		{
			return;
		}
		ml.blood.barSize -= .5f;
		if(ml.blood.barSize <= 0)
		{
			//播放动画效果
			Animation monsterDeath = collision.gameObject.GetComponent<Animation>();
			monsterDeath.Play("death");
			ml.MonsterGoDeath();
		}
		GameObject.Destroy( this);
		
	}

}
