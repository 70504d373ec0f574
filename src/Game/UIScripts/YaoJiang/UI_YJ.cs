/*
 * Runs a prize wheel screen with ten slots. Start decides whether the next spin is free or costs a
 * diamond, registers the buttons and listeners, and may start a countdown to the next free spin.
 * GOWard rolls the prize slot and updates the free-spin count or the diamond balance. Assigning
 * AwardIndex then tweens the wheel and starts ShowAwardAnim, which steps a highlight around the
 * slots and calls AddRward on the last step. hadRunCount equal to goStep marks the idle state; the
 * spin and close handlers ignore clicks until then, and MyCloseUI hands the remaining countdown
 * back to UI_Gold.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Holoville.HOTween;
using System;
public class UI_YJ:UI_Base {
	public GameObject		btnClose;
	public GameObject		upBtn;
	public GameObject		upTip;
	public GameObject		btnGO;
	public UILabel			myDiamondLb;
	public UILabel			lbMyGold;
	public UISprite[]		reardHights;
	public TweenScale[]		tss;
	public MyRotateThis		rotateObj1;
	public MyRotateThis		rotateObj2;
	public UILabel			RewardLb;
	public UISprite			spNeedDia;
	public UILabel			lbBtnQidong;
	public UILabel			lbjilu;
	public UIScrollView		svView;
	public UILabel			lbNextFreetime;
	/// <summary>
	/// Seconds left until the next free spin. RefFreeTime lowers it once a second, and MyCloseUI
	/// passes it to UI_Gold.
	/// </summary>
	int secondFree;

	/// <summary>
	/// tt is the number of full laps the highlight runs before its final partial lap; Start sets it
	/// to 6.
	/// </summary>
	public int				tt;
	public int				aa;
	/// <summary>
	/// goStep is the total number of highlight steps for the current spin, and hadRunCount is how
	/// many have been shown. When they are equal no spin is running.
	/// </summary>
	private int				goStep;
	/// <summary>
	/// Slot that is lit now, or -1 before the first spin of this screen.
	/// </summary>
	private int				curhightIndex;
	private int				totalIndex;
	private int				hadRunCount;
	private bool			isFree;

	private int				_awardIndex = -1;
	private float      		waitSec = 1f;

	/// <summary>
	/// Returns the wheel angle that puts slot _index under the pointer. Any index outside 0..9
	/// falls through to 0, the same as slot 7.
	/// </summary>
	float GetRotaAngleByAwardIndex(int _index){
		switch (_index)
		{
		case 0:
			{
				return 253f;
			}
		case 1:
			{
				return 222f;
			}
		case 2:
			{
				return 180f;
			}
		case 3:
			{
				return 140f;
			}
		case 4:
			{
				return 105f;
			}
		case 5:
			{
				return 68f;
			}
		case 6:
			{
				return 35f;
			}
		case 7:
			{
				return 0f;
			}
		case 8:
			{
				return 327f;
			}
		case 9:
			{
				return 292f;
			}
		}
		return 0;
	}

	/// <summary>
	/// Setting this starts a spin. It stops the running highlight coroutine and idle rotation,
	/// tweens both wheel objects, and computes goStep so the highlight ends on the chosen slot.
	/// </summary>
	int AwardIndex {
		get{return _awardIndex;}
		set
		{
			StopAllCoroutines();
			rotateObj1.enabled = false;
			rotateObj2.enabled = false;
			HOTween.Kill(rotateObj1.transform);
			TweenParms tp = new TweenParms();
			float fromRotaV = 0f;
			float fromRotaV2 = rotateObj1.transform.localRotation.eulerAngles.y;
			// Subtracting 3600 (ten full turns) from the slot angle makes the 6.2 second eased
			// tween spin through many revolutions before it lands on the slot.
			fromRotaV = (-3600f+GetRotaAngleByAwardIndex(value));
			tp.Prop("rotation", new Vector3(0, 0, fromRotaV ), false);
			tp.Ease(EaseType.EaseInOutQuad);
			HOTween.To(rotateObj1.transform, 2f*3.1f, tp);
			HOTween.Kill(rotateObj2.transform);
			// Both transforms get the same TweenParms, so the two objects reach the same angle
			// together.
			HOTween.To(rotateObj2.transform, 2f*3.1f, tp);

			_awardIndex = value;
			hadRunCount = 0;
			// Example with tt=6 and totalIndex=10: from slot 3 to slot 7 gives 60+4=64 steps, and
			// 3+64 wraps to 7. From slot 3 to slot 2 gives 70-1=69 steps. On a first spin (-1) to
			// slot 0 it gives 61 steps.
			if(value > curhightIndex){
				goStep =  tt*totalIndex+(value-curhightIndex);
			}else{
				goStep =  (tt+1)*totalIndex-(curhightIndex-value);
			}
			// Clears the pulse on the slot won last time. This is skipped before any spin because
			// there is no slot -1 to reset.
			if(curhightIndex != -1){
				tss[curhightIndex].transform.localScale = Vector3.one;
				tss[curhightIndex].enabled = false;
			}
			// The coroutine is started by name because it restarts itself the same way on every
			// step.
			StartCoroutine("ShowAwardAnim");
			AudioManager.Instance.PlayAudio("Music/go2",AudioType.SOUND,null,false,1.0f,false);
		}
	}

	void Start () {

		lbjilu.text = string.Empty;
		StaticFuns.PauseGame(false);
		AudioManager.Instance.MuteMusic(false);
		AudioManager.Instance.PlayAudio("Music/sgj_bg1",AudioType.MUSIC,null,true,1f,true);
		// Takes off the time UI_Gold counted while this screen was closed, then clamps the result
		// at zero.
		secondFree = StaticFuns.GetRemainFreeYJSecond() - UI_Gold.Instance.mYjFreeSecond;
		if(secondFree <= 0){
			secondFree = 0;
		}
		// Clears the UI_Gold handoff fields; MyCloseUI fills them again when the screen closes.
		UI_Gold.Instance.isNeedRecordYJSecond = false;
		UI_Gold.Instance.mYjFreeSecond = 0;
		UI_Gold.Instance.mNeedYjSecond = 0;
		// A TimeStamp of -1 forces paid mode and shows a red notice.
		if(AGameClient.Instance.myAvatar.TimeStamp == -1){
			lbNextFreetime.gameObject.SetActive(true);
			lbNextFreetime.text = Localization.Get("NoNetFreeYjtxt");
			lbNextFreetime.color = Color.red;
			isFree = false;
			spNeedDia.gameObject.SetActive(true);
			lbBtnQidong.text = Localization.Get("qidong");
			lbBtnQidong.transform.localPosition = new Vector3(18,0f,0f);
			lbNextFreetime.gameObject.SetActive(true);
		}else if(AGameClient.Instance.myAvatar.Yaojiangnum >0 && secondFree == 0 && StaticFuns.isNetLine){
			isFree = true;
			spNeedDia.gameObject.SetActive(false);
			lbBtnQidong.text = Localization.Get("mianfei");
			lbBtnQidong.transform.localPosition = Vector3.zero;
			lbNextFreetime.gameObject.SetActive(true);
			lbNextFreetime.color = Color.green;

			lbNextFreetime.text =  string.Format(Localization.Get("shengyuYjcishu"),AGameClient.Instance.myAvatar.Yaojiangnum);

		}else{
			isFree = false;
			spNeedDia.gameObject.SetActive(true);
			lbBtnQidong.text = Localization.Get("qidong");
			lbBtnQidong.transform.localPosition = new Vector3(18,0f,0f);
			lbNextFreetime.gameObject.SetActive(true);
			// The per-second countdown runs only while free spins remain. Otherwise a red notice
			// explains why no free spin is available.
			if(AGameClient.Instance.myAvatar.Yaojiangnum >0){
				InvokeRepeating("RefFreeTime",0f,1f);
			}else{

				if(!StaticFuns.isNetLine)
				{
					lbNextFreetime.text = Localization.Get("NoNetFreeYjtxt");
					lbNextFreetime.color = Color.red;
				}
				else
				{
					lbNextFreetime.text = Localization.Get("NoHaveFreeYjtxt");
					lbNextFreetime.color = Color.red;
				}
			}

		}


		UI_Gold.Instance.mUIFx.SetActive(false);


		UI_Event.Reg_Btn(btnClose,this,"MyCloseUI");
		UI_Event.Reg_Btn(btnGO,this,"GOWard");
		UI_Event.Reg_Btn(upBtn,this,"GOVIP");
		for(int i =0;i < reardHights.Length;i++){
			reardHights[i].alpha = 0f;
		}
		// These values must be set before any spin, because goStep and the slot wrap depend on
		// them. totalIndex has to match the lengths of reardHights and tss.
		tt = 6;
		totalIndex = 10;
		hadRunCount = 0;
		// With goStep and hadRunCount both 0, the screen starts idle, so the spin and close
		// buttons accept clicks.
		goStep = 0;
		curhightIndex = -1;
		myDiamondLb.text = AGameClient.Instance.myAvatar.Diamond.ToString();
		lbMyGold.text = AGameClient.Instance.myAvatar.Gold.ToString();
		RewardLb.text = string.Empty;
		EventListener.Instance.RegistEventListener("EventGoldChange",CallBackDiamondChange);
		EventListener.Instance.RegistEventListener("EventDiamondChange",CallBackDiamondChange);
		EventListener.Instance.RegistEventListener("EventPayMoney",RefreshVIP);

		RefreshVIP();
	}

	/// <summary>
	/// Shows the upgrade button, or the tip once the luck bonus is active. Both are hidden when
	/// payments are off. EventPayMoney also calls this method.
	/// </summary>
	void RefreshVIP(EventBase eb = null)
	{
		if(ParamDefs.CanShowPay){

			if(StaticFuns.isVipYjGoodLuck())
			{
				upTip.SetActive(true);
				upBtn.SetActive(false);
			}
			else
			{
				upTip.SetActive(false);
				upBtn.SetActive(true);
			}
		}else{
			upTip.SetActive(false);
			upBtn.SetActive(false);
		}

	}

	/// <summary>
	/// Called every second through InvokeRepeating. At zero it switches to free mode if spins
	/// remain and the network is up, then stops itself.
	/// </summary>
	void RefFreeTime(){
		secondFree --;
		if(secondFree <=0){
			if(AGameClient.Instance.myAvatar.Yaojiangnum >0 && StaticFuns.isNetLine)
			{
				isFree = true;
				spNeedDia.gameObject.SetActive(false);
				lbBtnQidong.text = Localization.Get("mianfei");
				lbBtnQidong.transform.localPosition = Vector3.zero;
				lbNextFreetime.text = string.Format(Localization.Get("shengyuYjcishu"),AGameClient.Instance.myAvatar.Yaojiangnum);
				lbNextFreetime.color = Color.green;
				UI_Gold.Instance.lbyaojiangmianfei.gameObject.SetActive(true);
			}

			CancelInvoke("RefFreeTime");
		}else{
			// Example: 3725 seconds gives hour 1, fen 62-60=2 and miao 3725-120-3600=5, which
			// displays as 01:02:05.
			int hour = secondFree /3600;
			int fen = (secondFree/60 - hour*60);
			int miao = (secondFree - fen*60 - hour*3600);
			lbNextFreetime.text = string.Format(Localization.Get("NextFreeYJtxt"),hour.ToString("D2"),fen.ToString("D2"),miao.ToString("D2"));
		}
	}

	/// <summary>
	/// Unregisters the same delegates that Start registered and stops the countdown.
	/// </summary>
	void OnDestroy(){
		EventListener.Instance.UnregistEventListener("EventGoldChange",CallBackDiamondChange);
		EventListener.Instance.UnregistEventListener("EventDiamondChange",CallBackDiamondChange);
		EventListener.Instance.UnregistEventListener("EventPayMoney",RefreshVIP);
		CancelInvoke("RefFreeTime");
	}

	void CallBackDiamondChange(EventBase eb){
		myDiamondLb.text = AGameClient.Instance.myAvatar.Diamond.ToString();
		lbMyGold.text = AGameClient.Instance.myAvatar.Gold.ToString();
	}

	void MyCloseUI(){
		// Closing is blocked while the highlight is still stepping.
		if(hadRunCount != goStep){
			return;
		}
		AudioManager.Instance.StopEffect("Music/sgj_bg1");
		if(!AudioManager.isMuteMusic)
		{
			AudioManager.Instance.OpenMusic(false);
		}
		OnCloseUI();
		StaticFuns.ResumGame();
		UI_Gold.Instance.mUIFx.SetActive(true);

		// When free spins remain, it stores the next free time as network time plus the remaining
		// seconds and asks UI_Gold to keep counting them down.
		if(AGameClient.Instance.myAvatar.Yaojiangnum > 0 && 
			AGameClient.Instance.myAvatar.YjLastTime != -1 && StaticFuns.isNetLine){
			AGameClient.Instance.myAvatar.YjLastTime = ApiDateTime.SecondsFromBegin( StaticFuns.GetNetWorkTime().AddSeconds(secondFree));
			UI_Gold.Instance.isNeedRecordYJSecond = true;
			UI_Gold.Instance.mYjFreeSecond = 0;
			UI_Gold.Instance.mNeedYjSecond = secondFree;
		}else{
			UI_Gold.Instance.isNeedRecordYJSecond = false;
			UI_Gold.Instance.mYjFreeSecond = 0;
			UI_Gold.Instance.mNeedYjSecond = 0;
		}
		UI_Gold.Instance.lbyaojiangmianfei.gameObject.SetActive(isFree);
	}

	void GOVIP(){
		if(ParamDefs.CanShowPay)
		{
			Factory_UI.CreateUI(ENUM_UI.VIP);
		}
	}

	void GOWard(){
		if(hadRunCount != goStep){
			return;
		}
		// A paid spin needs at least one diamond; otherwise a tip offers the GotoShop callback.
		if(AGameClient.Instance.myAvatar.Diamond <= 0 && isFree == false){
			StaticFuns.CreateTip(Localization.Get("NoEnounghDiamond"),this,"GotoShop");
			return;
		}
		RewardLb.text = string.Empty;

		// ran falls in 1..100. A free spin uses the lucky table when ran is above 70 (or above 50
		// with the VIP luck bonus), which is a 30% or 50% chance.
		int ran = UnityEngine.Random.Range(1,101);
		Debug.Log("随机到:"+ran);
		int awardindex = -1;
		if(isFree){
			int luckNum = 70;
			if(StaticFuns.isVipYjGoodLuck()){
				luckNum = 50;
			}
			if(ran > luckNum){
				awardindex = GetLuckIndex(true);
			}else{
				awardindex = GetBadLuckIndex(true);
			}
			// At chapter 9 with exactly 5 free spins left, the result is forced to slot 7.
			if(AClientApis.GetCurChapter() == 9 && AGameClient.Instance.myAvatar.Yaojiangnum == 5){
				awardindex = 7;//新手强制出60
			}
			isFree = false;
			UI_Gold.Instance.lbyaojiangmianfei.gameObject.SetActive(false);
			spNeedDia.gameObject.SetActive(true);
			lbBtnQidong.text = Localization.Get("qidong");
			AGameClient.Instance.myAvatar.Yaojiangnum --;
			if(AGameClient.Instance.myAvatar.Yaojiangnum <=0)
			{
				AGameClient.Instance.myAvatar.Yaojiangnum = 0;
				AGameClient.Instance.myAvatar.YjLastTime = -1;
				lbNextFreetime.gameObject.SetActive(true);
				lbNextFreetime.text = Localization.Get("NoHaveFreeYjtxt");
				lbNextFreetime.color = Color.red;
				
			}else{
				// Sets the cooldown in minutes from the spins left: 4 gives 5, 3 gives 15, 2 gives
				// 30, 1 gives 60 and any other count gives 360. The VIP no-cooldown check makes it
				// zero.
				float min = 0;
				switch(AGameClient.Instance.myAvatar.Yaojiangnum){
				case 4:
					if(StaticFuns.isVipYJNoCd())
						min = 0;
					else
						min = 5;
					break;
				case 3:
					if(StaticFuns.isVipYJNoCd())
						min = 0;
					else
						min = 15;
					break;
				case 2:
					if(StaticFuns.isVipYJNoCd())
						min = 0;
					else
						min = 30;
					break;
				case 1:
					if(StaticFuns.isVipYJNoCd())
						min = 0;
					else
						min = 60;
					break;
				default:
					if(StaticFuns.isVipYJNoCd())
						min = 0;
					else
						min = 360;
					break;
				}
				AGameClient.Instance.myAvatar.YjLastTime = ApiDateTime.SecondsFromBegin( StaticFuns.GetNetWorkTime().AddMinutes(min));
				secondFree = StaticFuns.GetRemainFreeYJSecond();
				// Cancels any running countdown first so that two repeating invokes never run
				// together.
				if(IsInvoking("RefFreeTime")){
					CancelInvoke("RefFreeTime");
				}
				InvokeRepeating("RefFreeTime",0f,1f);
				lbNextFreetime.gameObject.SetActive(true);
			}
			lbBtnQidong.transform.localPosition = new Vector3(18,0f,0f);
			TalkingDataMgr.BuyProduct("ChouJiang",1,0);
		}else{
			AClientApis.AddDiamond(-1);
			TalkingDataMgr.BuyProduct("ChouJiang",1,1);
			// A paid spin forces slot 2 once the bad-luck counter passes 30, then resets the
			// counter. Otherwise ran above 50 (or above 40 with the VIP bonus) picks the lucky
			// table.
			if(AGameClient.Instance.myAvatar.YaojiangRecordNum > 30){
				awardindex = 2;
				AGameClient.Instance.myAvatar.YaojiangRecordNum = 0;
			}else{

				int luckNum = 50;
				if(AClientApis.GetCurChapter() <= 20)
				{
					luckNum = 50;
				}

				if(StaticFuns.isVipYjGoodLuck()){
					luckNum = 40;
				}
				if(ran > luckNum){
					awardindex = GetLuckIndex();
					
				}else{
					awardindex = GetBadLuckIndex();
					AGameClient.Instance.myAvatar.YaojiangRecordNum++;
					
				}
				
				// The counter also resets whenever slot 2 comes up on its own.
				if(awardindex == 2){
					AGameClient.Instance.myAvatar.YaojiangRecordNum = 0;
				}
			}
		}
		// Assigning the property starts the spin. The reward is granted only when the animation
		// reaches its last step.
		AwardIndex = awardindex;
		Debug.Log("====="+"AwardIndex:"+AwardIndex);
	}

	/// <summary>
	/// Rolls 1..4 evenly: 1 gives slot 1, 2 gives slot 3 and 4 gives slot 8. A 3 rolls again, and
	/// only a 2 on a paid spin gives slot 6, so on a paid spin slot 1 has a 7/16 chance and slot 6
	/// has 1/16.
	/// </summary>
	int GetBadLuckIndex(bool isFree = false)
	{
		int meiguiRan = UnityEngine.Random.Range(1,5);
		switch(meiguiRan){
		case 1:
		{
			return 1;
		}
		case 2:
		{
			return 3;
		}

		case 3:
		{
			meiguiRan = UnityEngine.Random.Range(1,5);
			if(meiguiRan == 2 && !isFree)
			{
				return 6;
			}else{
				return 1;
			}
		}
		case 4:
		{
			return 8;
		}
		}
		return 1;
	}


	/// <summary>
	/// With ran2 in 1..100: 95 to 100 (6%) gives slot 2 on a paid spin or slot 0 on a free one. 1
	/// to 55 (55%) gives slot 7. The other 39% splits evenly over slots 0, 4, 5 and 9.
	/// </summary>
	int GetLuckIndex(bool isFree = false)
	{
		int ran2 = UnityEngine.Random.Range(1,101);
		if(ran2 > 94){
			if(isFree){
				return 0;
			}else{
				return 2;
			}
		}else if(ran2 <= 55){
			return 7;
		}else{
			int meiguiRan = UnityEngine.Random.Range(1,5);
			switch(meiguiRan){
			case 1:
			{
				return 0;
			}
			case 2:
			{
				return 4;
			}
			case 3:
			{
				return 5;
			}
			case 4:
			{
				return 9;
			}
			}
			
		}
		return 0;
	}

	/// <summary>
	/// Grants the item and count tied to each slot and writes the result message. An index outside
	/// 0..9 grants nothing but still updates the history.
	/// </summary>
	void AddRward(int index){
		switch(index){
		case 0:
		{
			StaticFuns.AddItemById(5,2);
			RewardLb.text = string.Format(Localization.Get("LuckTxt"),StaticFuns.GetItemNameById(5),2);
			break;
		}
		case 1:
		{
			StaticFuns.AddItemById(1,15);
			RewardLb.text = string.Format(Localization.Get("BadLuckTxt"),StaticFuns.GetItemNameById(1),15);
			break;
		}
		case 2:
		{
			StaticFuns.AddItemById(8,5);
			RewardLb.text = string.Format(Localization.Get("GoodLuckTxt"),StaticFuns.GetItemNameById(8),5);
			break;
		}
		case 3:
		{
			StaticFuns.AddItemById(1,10);
			RewardLb.text = string.Format(Localization.Get("BadLuckTxt"),StaticFuns.GetItemNameById(1),10);
			break;
		}
		case 4:
		{
			StaticFuns.AddItemById(4,2);
			RewardLb.text = string.Format(Localization.Get("LuckTxt"),StaticFuns.GetItemNameById(4),2);
			break;
		}
		case 5:
		{
			StaticFuns.AddItemById(3,2);
			RewardLb.text = string.Format(Localization.Get("LuckTxt"),StaticFuns.GetItemNameById(3),2);
			break;
		}
		case 6:
		{
			StaticFuns.AddItemById(8,1);
			RewardLb.text = string.Format(Localization.Get("MidLuckTxt"),StaticFuns.GetItemNameById(8),1);
			break;
		}
		case 7:
		{
			StaticFuns.AddItemById(1,60);
			RewardLb.text = string.Format(Localization.Get("LuckTxt"),StaticFuns.GetItemNameById(1),60);
			break;
		}
		case 8:
		{
			StaticFuns.AddItemById(1,10);
			RewardLb.text = string.Format(Localization.Get("BadLuckTxt"),StaticFuns.GetItemNameById(1),10);
			break;
		}
		case 9:
		{
			StaticFuns.AddItemById(2,2);
			RewardLb.text = string.Format(Localization.Get("LuckTxt"),StaticFuns.GetItemNameById(2),2);
			break;
		}

		}

		// Prepends the new line, so the newest result sits at the top of the history.
		lbjilu.text = RewardLb.text+"\n"+ lbjilu.text;
		svView.ResetPosition();
		// Slots 0, 2, 4, 5, 7 and 9 play the cheer sound; the other slots play a different sound.
		if(index == 0||index ==2||index ==4||index ==5||index ==7||index ==9)
		{
			AudioManager.Instance.PlayAudio("Music/huanhu",AudioType.SOUND,null,false,1.0f,false);
		}else{
			AudioManager.Instance.PlayAudio("Music/xu",AudioType.SOUND,null,false,1.0f,false);
		}
	}

	public void ScalFin(){
		svView.ResetPosition();
	}

	/// <summary>
	/// Each call clears old lights, moves the highlight one slot and lights it. It then either
	/// finishes or waits and starts itself again. For most of the run a three-light trail follows
	/// the highlight. At goStep-6 the trail shrinks to two lights, and from goStep-5 onward only
	/// one slot stays lit.
	/// </summary>
	IEnumerator ShowAwardAnim(){
			if(curhightIndex >= 0){
				if(hadRunCount >= 2 && hadRunCount <= goStep-7){
					int pp = curhightIndex-2;
					// A negative offset wraps to the end; for example, slot 1 minus 2 gives -1,
					// which becomes 9.
					pp = pp>=0?pp:totalIndex+pp;
					reardHights[pp].alpha = 0;
				}else if(hadRunCount == goStep-6){
					int pp = curhightIndex-2;
					pp = pp>=0?pp:totalIndex+pp;
					int pp1 = curhightIndex-1;
					pp1 = pp1>=0?pp1:totalIndex+pp1;
					reardHights[pp].alpha = 0;
					reardHights[pp1].alpha = 0;
				}else if(hadRunCount == goStep-5){
					int pp = curhightIndex-2;
					pp = pp>=0?pp:totalIndex+pp;
					int pp1 = curhightIndex-1;
					pp1 = pp1>=0?pp1:totalIndex+pp1;
					int pp2 = curhightIndex;
					reardHights[pp].alpha = 0;
					reardHights[pp1].alpha = 0;
					reardHights[curhightIndex].alpha = 0;
				}else if(hadRunCount > goStep-5){
					reardHights[curhightIndex].alpha = 0;
				}
			}
			curhightIndex ++;
			hadRunCount ++;
			if(curhightIndex >= totalIndex){
				curhightIndex = 0;
			}
			reardHights[curhightIndex].alpha = 1;
			// On the last step the winning slot starts its pulse tween and the reward is granted.
			// After 2 seconds the idle wheel rotation resumes.
			if(hadRunCount == goStep){
				tss[curhightIndex].enabled = true;
				AddRward(AwardIndex);
				yield return new WaitForSeconds(2f);
				rotateObj1.enabled = true;
				rotateObj2.enabled = true;
				yield break;
			}else{
			    waitSec = 1f;

				int ran = ApiRandom.GetRandom(3,6,1,false)[0];
				// The delay shortens over the first four steps (step 1 waits 0.25 s and step 4
				// waits 0.1 s), stays at 0.05 s in the middle, then grows near the end. For
				// example, 5 steps left gives 0.1 s and 1 step left gives 0.5 s.
				if(hadRunCount < 5){
					waitSec = (6-hadRunCount)*0.05f;
				}else if(hadRunCount >= 5 && hadRunCount < goStep - ran){
					waitSec = 0.05f;
				}else{

					waitSec = 0.6f-(goStep - hadRunCount)*0.1f ;
				}

				yield return new WaitForSeconds(waitSec);
				StartCoroutine("ShowAwardAnim");
			}
	}

	/// <summary>
	/// Opens the shop on its first tab. The no-diamond tip in GOWard calls this method.
	/// </summary>
	void GotoShop(){
		UI_Shop shop = (UI_Shop)Factory_UI.CreateUI(ENUM_UI.Shop);
		if(shop != null)
		{
			shop.SetDefaultIndex(0);
		}
	}

}
