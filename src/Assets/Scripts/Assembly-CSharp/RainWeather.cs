/*
 * Runs a timed rain map buff while this object is active. Enabling it applies the buff, lowers the
 * physic material's friction, and may schedule one lightning strike. The buff ends when lastTime
 * runs out, and disabling the object restores friction and clears the buff and the tips.
 */
using System;
using UnityEngine;


public class RainWeather:MonoBehaviour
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
		tipObj = StaticFuns.CreateItemTip(Localization.Get("RainTip"),false);
		// With no buff info the object disables itself, and OnDisable then clears the tip created
		// just above.
		if(mapBuffInfo == null)
		{
			gameObject.SetActive(false);
			return;
		}
		AClientApis.DoMapBuff(mapBuffInfo);
		CancelInvoke();
		//时间到了自动销毁脚本
		Invoke("StopRain",mapBuffInfo.lastTime);

		// A strike happens once per buff info, and only while the chapter's rain count, raised by
		// Skill_Rain on boss levels, is at most 2.
		if( !mapBuffInfo.hadAttacked &&  AGameClient.Instance.myAvatar.curChapterRainCount <= 2)
		{
			//下雷
			float time = (int)mapBuffInfo.lastTime/2 + UnityEngine.Random.Range(0,(int)mapBuffInfo.lastTime/2);
			if(time > mapBuffInfo.lastTime)
			{
				time = mapBuffInfo.lastTime -0.5f;
			}
			Invoke("DoStromLight",time);
			tipObj1 = StaticFuns.CreateItemTip(Localization.Get("RainTip1"),false);
			
		}

		// A friction of zero is taken as 0.25 and then cut to 80%, so 0.5 becomes 0.4. A material
		// that started at zero gets 0.25 back on disable.
		originalDynamicFriction = pm.dynamicFriction == 0?0.25f:pm.dynamicFriction;
		originalStaticFriction = pm.staticFriction == 0?0.25f:pm.staticFriction;
		pm.dynamicFriction = originalDynamicFriction*4/5;
		pm.staticFriction = originalStaticFriction*4/5;
	}
	//雷击天气
	void DoStromLight()
	{
		StaticFuns.CreateItemTip(Localization.Get("LightHit"),true);
		GameObject obj = Factory_Objs.CreateEffect("fx_lightning",null);
		obj.transform.position = new Vector3(0,0,-5.64f);
		obj.SetActive(true);
		StaticFuns.Skill_Vibrate(1);//震动手机
		mapBuffInfo.hadAttacked = true;
		AudioManager.Instance.PlayAudio("Music/shandian",AudioType.SOUND,null,false,1.0f,false);
		StaticFuns.ClearItemTip(tipObj1);
	}

	void Update()
	{
		// The remaining time is kept on the shared buff info, so re-enabling with the same info
		// resumes the countdown.
		mapBuffInfo.lastTime -= Time.deltaTime;
		tt = mapBuffInfo.lastTime;
	}

	void StopRain()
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
