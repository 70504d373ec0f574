/*
 * Runs a timed snow map buff while this object is active. It applies the buff, lowers friction to
 * 80%, and may schedule one storm effect. It ends when lastTime runs out, and disabling the object
 * restores friction and clears the buff and the tips.
 */
using System;
using UnityEngine;

public class SnowWeather:MonoBehaviour
{
	public PhysicMaterial pm;
	float originalDynamicFriction;
	float originalStaticFriction;

	public MapBuffInfo mapBuffInfo;
	public float tt;

	GameObject tipObj;
	GameObject tipObj1;

	void OnEnable()
	{
		StaticFuns.ClearItemTip(tipObj);
		StaticFuns.ClearItemTip(tipObj1);

		tipObj = StaticFuns.CreateItemTip(Localization.Get("SnowTip"),false);
		if(mapBuffInfo == null)
		{
			gameObject.SetActive(false);
			return;
		}
		AClientApis.DoMapBuff(mapBuffInfo);
		CancelInvoke();

		//时间到了自动销毁脚本
		Invoke("StopSnow",mapBuffInfo.lastTime);
		// A storm happens once per buff info, and only while curChapterSnowCount is at most 2.
		if( !mapBuffInfo.hadAttacked &&  AGameClient.Instance.myAvatar.curChapterSnowCount <= 2)
		{
			// For lastTime 8, the half is 4 and Random.Range(0, 4) gives 0 to 3, so the storm
			// comes 4 to 7 seconds in.
			float time = (int)mapBuffInfo.lastTime/2 + UnityEngine.Random.Range(0,(int)mapBuffInfo.lastTime/2);
			if(time > mapBuffInfo.lastTime)
			{
				time = mapBuffInfo.lastTime -0.5f;
			}
			Invoke("DoSnowStrom",time);
			tipObj1 = StaticFuns.CreateItemTip(Localization.Get("SnowTip1"),false);
		}

		// A friction of zero is taken as 0.25, so a material that started at zero is restored to
		// 0.25.
		originalDynamicFriction = pm.dynamicFriction == 0?0.25f:pm.dynamicFriction;
		originalStaticFriction = pm.staticFriction == 0?0.25f:pm.staticFriction;
		pm.dynamicFriction = originalDynamicFriction*4/5;
		pm.staticFriction = originalStaticFriction*4/5;
		
	}
	//大风雪天气
	void DoSnowStrom()
	{
		StaticFuns.CreateItemTip(Localization.Get("hurricaneHit"),true);
		// The effect is created without setting a position.
		GameObject obj = Factory_Objs.CreateEffect("xuanfeng",null);
		obj.SetActive(true);
		mapBuffInfo.hadAttacked = true;

		StaticFuns.ClearItemTip(tipObj1);
	}

	void Update()
	{
		mapBuffInfo.lastTime -= Time.deltaTime;
		tt = mapBuffInfo.lastTime;
	}
	
	void StopSnow()
	{
		gameObject.SetActive(false);
	}
	
	
	void OnDisable()
	{
		if(mapBuffInfo != null)
		{
			pm.dynamicFriction = originalDynamicFriction;
			pm.staticFriction = originalStaticFriction;
			AClientApis.ClearMapBuff(mapBuffInfo.buffID);
		}

		StaticFuns.ClearItemTip(tipObj);
		StaticFuns.ClearItemTip(tipObj1);
		CancelInvoke();
	}
}
