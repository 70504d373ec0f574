/*
 * Runs a charge-and-fire skill shown on UI_Gold's btnYanbao icon. Each FashiSkillLogic call made
 * while the skill is not ready adds one tenth of charge and shrinks the dark overlay. After ten
 * calls it attaches a pooled effect to the hero, shows the shot counter, flashes the icon and may
 * start a one-time guide. FashiSkillShoot spends one of five shots, and the last shot returns the
 * effect to the pool and resets the charge. Start must run first, because it fetches the icon
 * parts.
 */
using UnityEngine;

public class HeroSkill_Fashi : MonoBehaviour {

	int huoqiuNum = 5;
	int mRiseNum = 0;
	UISprite spIcon;
	UISprite spIcon_heimu;
	GameObject mSelfHuo;
	GameObject mShanguang;
	TweenColor[] tcArr;

	bool mCanSkill = false;


	bool isNeedGuide = false;
	// Use this for initialization
	void Start () {

		if (null!= UI_Gold.Instance.btnYanbao)
		{
			spIcon = UI_Gold.Instance.btnYanbao.GetComponent<UISprite>();
			spIcon_heimu = spIcon.transform.FindChild("sp_heimu").GetComponent<UISprite>();
			mShanguang = spIcon.transform.FindChild("sp_shanguang").gameObject;
			spIcon.gameObject.SetActive(true);

			spIcon_heimu.fillAmount = 1f;

			tcArr = mShanguang.GetComponents<TweenColor>();
		}

		if (!GuideMgr.Instance.isGuideFinish("Guide_Fashiyanbao"))
		{
			isNeedGuide = true;
		}
	}

	void OnDestroy()
	{
		CancelInvoke("CDLogic");
	}

	public void FashiSkillShoot()
	{
		huoqiuNum -=1 ;
		if (null!=UI_Gold.Instance && UI_Gold.Instance.mHandMove.gameObject.activeSelf)
		{
			UI_Gold.Instance.mHandMove.gameObject.SetActive(false);
		}
		if(huoqiuNum <= 0)
		{

			// The counter refills here so the next charged cycle again allows five shots.
			huoqiuNum = 5;

			ObjPools.AddInstance("Fx_selfhuo",mSelfHuo,ENUM_RECYCLETYPE.Effect);
			mCanSkill=false;
			mRiseNum = 0;
			UI_Gold.Instance.lbYanbaoNum.gameObject.SetActive(false);
			spIcon_heimu.fillAmount = 1f;
		}

		UI_Gold.Instance.lbYanbaoNum.text= huoqiuNum.ToString();


	}

	public void FashiSkillLogic()
	{
		if (mCanSkill)
		{
			return;
		}

		mRiseNum++;

		// For example, mRiseNum 3 gives a fill of 0.7, and mRiseNum 10 gives 0.
		spIcon_heimu.fillAmount = 1f-mRiseNum*0.1f;
		if (mRiseNum>=10)
		{
			mSelfHuo = ObjPools.GetEffectInstanceByName("Fx_selfhuo");
			mSelfHuo.transform.parent = HeroEntity.Instance.gameObject.transform;
			mSelfHuo.transform.localPosition=Vector3.zero;
			mSelfHuo.SetActive(true);
			mCanSkill=true;
			UI_Gold.Instance.lbYanbaoNum.gameObject.SetActive(true);

			for (int i=0;i<tcArr.Length;i++)
			{
				tcArr[i].PlayForward();
			}

			AudioManager.Instance.PlayAudio("Tap", AudioType.SOUND, null);

			//弹出条件副本引导
			if (isNeedGuide && null!=GuideMgr.Instance)
			{
				GuideMgr.Instance.FashiyanbaoGuide();
				isNeedGuide=false;
			}
		}
	}

	public bool CanFreeSkill()
	{
		return mCanSkill;
	}


}
