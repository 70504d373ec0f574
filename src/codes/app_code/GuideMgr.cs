/*
 * Runs the first-play tutorial as a series of steps, each keyed by a PlayerPrefs flag that counts
 * as done once it holds 1. A step shows a text bubble, usually with an arrow or a tapping hand
 * over a UI_Gold control, and waits for a click. Before ShowArrow or ShowTapHand, the step adds
 * widgets to lastGameObjectList so they are lifted above the dark overlay. The click handler then
 * calls the matching Close method to restore them and stores the flag. Start picks the first
 * applicable step after two seconds; the other steps are public and are started from outside, some
 * after an Invoke delay. Once CheackAllGuideIsOver finds its seven flags set, it stores
 * Guide_IsOver, and later Start calls remove the component at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GuideMgr : MonoBehaviour {

	#region 引导变量名编辑
	/// <summary>
	/// Key checked in Start; when it holds 1, the component destroys itself and no step runs.
	/// </summary>
	private const string Guide_IsOver = "Guide_IsOver1";				//是否全部完成新手教育
	private const string Guide_FistTap = "Guide_FistTap";           //锤子点击引鼟
	private const string Guide_Exp = "Guide_Exp";                   //经验槽引导
	private const string Guide_PlayerLevelReward = "Guide_PlayerLevelReward";//人物升级奖势
	/// <summary>
	/// Public, unlike the other keys, so it can be read from outside this class.
	/// </summary>
	public const string Guide_LevelBar = "Guide_LevelBar";          //关卡条引虿
	private const string Guide_DialNum = "Guide_DialNum";           //转盘引忿
	private const string Guide_DialNumAdd = "Guide_DialNumAdd";     //转盘满了引忿
	private const string Guide_BossLevel = "Guide_BossLevel";       //boss关卡引忿
	private const string Guide_BossLevelTip = "Guide_BossLevelTip"; //boss关计时引忿
	private const string Guide_ItemUse = "Guide_ItemUse";           //道具使用引鿿
	private const string Guide_Vedio = "Guide_Vedio";               //看视频引忿
	private const string Guide_Rank = "Guide_Rank";                 //排名引忿
	private const string Guide_Shequ = "Guide_Shequ";               //社区引忿
	private const string Guide_Hero1 = "Guide_Hero1";               //英雄_安柿1
	private const string Guide_Fashiyanbao = "Guide_Fashiyanbao";   //法师眿1
	private const string Guide_FashiOver = "Guide_FashiOver";       //法师眿2
	private const string Guide_BossRewardShow = "Guide_BossRewardShow";//领奖箿
	private const string Guide_Yaojiang = "Guide_Yaojiang";         //摇奖新手引导
	#endregion

	private UISprite mSpHand;
	private UISprite mSpJiantou;
	private UISprite mSpLb;
	private UILabel mLbTxt;
	private BoxCollider mBcBtn;
	private BoxCollider mBcStopBtn;
	private UILabel mlbjixu;
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so Instance is null before Start runs and again after
	/// Start destroys a finished guide.
	/// </summary>
	private static GuideMgr _instance;
	/// <summary>
	/// Parallel to lastGameObjectList by index: entry i holds the original UIWidget depth of object
	/// i, and the Close methods read it back by that index.
	/// </summary>
	private List<int> lastDepth = new List<int> ();
	private List<GameObject> lastGameObjectList = new List<GameObject> ();

	public static GuideMgr Instance{
		get{ return _instance;}
	}

	/// <summary>
	/// The lookups below only run when the guide is not over, so the sprite, label and collider
	/// fields stay unassigned in the finished case.
	/// </summary>
	void Start(){
		_instance = this;
		// PlayerPrefs.DeleteAll removes every stored key, Guide_IsOver included, so on a level-1
		// avatar every step becomes unfinished again before the check below.
		if(AGameClient.Instance.myAvatar.Level == 1){//第一关重新进行引导
			PlayerPrefs.DeleteAll();
		}

		if(isGuideFinish(Guide_IsOver)){
			GameObject.Destroy(this);
			return;
		}

		mSpHand = transform.FindChild("sp_hand").GetComponent<UISprite>();
		mSpJiantou = transform.FindChild("sp_jiantou").GetComponent<UISprite>();
		mSpLb = transform.FindChild("sp_lb").GetComponent<UISprite>();
		mLbTxt = transform.FindChild("lb_txt").GetComponent<UILabel>();
		mBcBtn = transform.FindChild("Bg_Click").GetComponent<BoxCollider>();
		mBcStopBtn = transform.FindChild("Bg_Click1").GetComponent<BoxCollider>();
		mlbjixu = transform.FindChild("lb_tishijixu").GetComponent<UILabel>();

		// Waits two seconds before choosing the first step.
		Invoke("GuideCheack", 2f);
	}

	/// <summary>
	/// 引导判断
	/// </summary>
	private void GuideCheack(){
		// Only one branch runs per call. Example: FistTap and Exp done, Vedio not done, online,
		// map level 7 and not a boss level gives VedioGuide.
		if(!isGuideFinish(Guide_FistTap)){//锤子点击引导
			FistTapGuide();
		}else if(!isGuideFinish(Guide_Exp)){//经验槽引導
			// Marks both the Exp step and its follow-up level-reward step as done without showing
			// them, so this path never displays ExpGuide.
			SetGuideFinish(Guide_Exp);
			SetGuideFinish(Guide_PlayerLevelReward);
		}else if(!isGuideFinish(Guide_Vedio) && StaticFuns.isNetLine && AClientApis.MapCompt.Level >= 5 && !AClientApis.isBossLevel()){
			VedioGuide();
		}else if(!isGuideFinish(Guide_Rank) && StaticFuns.isNetLine&& AClientApis.MapCompt.Level >= 5 && !AClientApis.isBossLevel()){
			RankGuide();
		}else if(!isGuideFinish(Guide_Shequ) && StaticFuns.isNetLine && AClientApis.MapCompt.Level >= 5 && !AClientApis.isBossLevel()){
			ShequGuide();
		}
	}

	void OnDestroy(){
		_instance = null;
	}

	/// <summary>
	/// 检查是否完成所有教学-只检查部分
	/// </summary>
	public void CheackAllGuideIsOver(){
		// Only these seven keys are checked; flags such as Guide_LevelBar or Guide_BossLevel have
		// no effect on Guide_IsOver.
		if(isGuideFinish(Guide_Vedio) && isGuideFinish(Guide_Rank) && isGuideFinish(Guide_Shequ)
		   && isGuideFinish(Guide_Hero1) && isGuideFinish(Guide_Fashiyanbao) && isGuideFinish(Guide_FashiOver) 
		   && isGuideFinish(Guide_Yaojiang)){//全部教学完成的情况
			SetGuideFinish(Guide_IsOver);
		}
	}

	/// <summary>
	/// 引导是否完成
	/// </summary>
	/// <returns><c>true</c>, if guide finish was ised, <c>false</c> otherwise.</returns>
	/// <param name="str">String.</param>
	public bool isGuideFinish(string str){
		// Only a stored value of exactly 1 counts as finished.
		if(LocalDataMgr.GetPlayerPrefsInt(str) == 1){
			return true;
		}
		return false;
	}

	/// <summary>
	/// 设置引導完成
	/// </summary>
	/// <param name="str">String.</param>
	public void SetGuideFinish(string str){
		LocalDataMgr.SetPlayerPrefsInt(str,1);
	}

	#region 引導公共方法
	/// <summary>
	/// 打开点击 - 调用
	/// </summary>
	void OpenClick(){
		// Enables the Bg_Click collider, which carries the current step's onClick handler, and
		// hides the Bg_Click1 collider used during the wait.
		mBcBtn.gameObject.SetActive(true);
		mBcStopBtn.gameObject.SetActive(false);
		mlbjixu.gameObject.SetActive(true);
	}

	/// <summary>
	/// 显示指引文本
	/// </summary>
	public void ShowGuideTxt(string str,float wiatTime = 1f){
		// If a bubble is already visible the new text is dropped, but the caller still goes on to
		// set its own click handler.
		if(mLbTxt.gameObject.activeSelf){
			return;
		}

		// A positive wait keeps the continue hint hidden until OpenClick runs; zero or less shows
		// the other hint text at once.
		if(wiatTime > 0){
			mlbjixu.gameObject.SetActive(false);
			mlbjixu.text = Localization.Get("Guidejixu1");
		}else{
			mlbjixu.gameObject.SetActive(true);
			mlbjixu.text = Localization.Get("Guidejixu2");
		}

		mLbTxt.text = str;
		mLbTxt.gameObject.SetActive(true);
		mSpLb.gameObject.SetActive(true);

		// Each tween is reset before playing so the pop-in animation restarts even when the bubble
		// is reused.
		TweenScale spls = mSpLb.GetComponent<TweenScale>();
		spls.ResetToBeginning();
		spls.PlayForward();

		TweenScale lbts = mLbTxt.GetComponent<TweenScale>();
		lbts.ResetToBeginning();
		lbts.PlayForward();

		TweenScale lbjx = mlbjixu.gameObject.GetComponent<TweenScale>();
		lbjx.ResetToBeginning();
		lbjx.PlayForward();

		// During the wait Bg_Click is inactive, so the step's handler on it can't fire until
		// OpenClick turns it back on.
		mBcBtn.gameObject.SetActive(false);
		mBcStopBtn.gameObject.SetActive(true);
		// Cancels any earlier timer so it can't enable clicking ahead of this step's wait.
		if(IsInvoking("OpenClick")){
			CancelInvoke("OpenClick");
		}

		// Example: wiatTime 2 enables Bg_Click two seconds later; wiatTime 0 enables it right
		// away.
		if(wiatTime <= 0){
			OpenClick();
		}else{
			Invoke("OpenClick",wiatTime);
		}


		AudioManager.Instance.PlayAudio("Music/newGuide", AudioType.SOUND, null, false);
	}

	/// <summary>
	/// 隐藏指引文本
	/// </summary>
	void CloseGuideTxt(bool bl = false){
		mLbTxt.gameObject.SetActive(false);
		mSpLb.gameObject.SetActive(false);

		// bl keeps Bg_Click active when a step chains straight into another one.
		mBcBtn.gameObject.SetActive(bl);
			mlbjixu.gameObject.SetActive(false);


		// Bg_Click1 only needs hiding here if OpenClick never ran, because OpenClick already hides
		// it.
		if(IsInvoking("OpenClick")){
			CancelInvoke("OpenClick");
			mBcStopBtn.gameObject.SetActive(false);
		}

		// Drops the step's handler so a later click on Bg_Click does not run it a second time.
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
	}

	/// <summary>
	/// 显示箭头
	/// </summary>
	/// <param name="target">Target.</param>
	/// <param name="qua">Qua.</param>
	void ShowArrow(Transform target,Quaternion qua,Vector3 from,Vector3 to){
		mSpJiantou.gameObject.SetActive(true);
		mSpJiantou.transform.localRotation = qua;
		// Reparenting makes the from/to tween positions local to the target. Example: from
		// (-115,0,0) to (-90,0,0) swings the arrow 25 units to the left of the target's pivot.
		mSpJiantou.transform.parent = target;
		mSpJiantou.transform.localPosition = Vector3.zero;

		TweenPosition tp = mSpJiantou.GetComponent<TweenPosition>();
		tp.from = from;
		tp.to = to;
		tp.ResetToBeginning();
		tp.PlayForward();

		// Each queued object must have a UIWidget. Example: depth 5 is recorded and raised to 105
		// so it draws above the overlay; the Close method sets it back to 5.
		for(int i = 0 ; i < lastGameObjectList.Count ; i++){
			UIWidget uiw =  lastGameObjectList[i].GetComponent<UIWidget>();
			lastDepth.Add(uiw.depth);
			uiw.depth += 100;
		}

		UI_Gold.Instance.mHeimu.gameObject.SetActive(true);
	}

	/// <summary>
	/// 关闭箭头
	/// </summary>
	void CloseArrow(){
		// Relies on lastDepth having an entry for every queued object, which ShowArrow or
		// ShowTapHand provides.
		for(int i = 0 ; i < lastGameObjectList.Count ; i++){
			UIWidget uiw =  lastGameObjectList[i].GetComponent<UIWidget>();
			uiw.depth = lastDepth[i];
		}

		UI_Gold.Instance.mHeimu.gameObject.SetActive(false);

		mSpJiantou.gameObject.SetActive(false);
		// Moves the arrow back under this object so it doesn't stay attached to the highlighted
		// control.
		mSpJiantou.transform.parent = transform;

		// Clearing both lists lets the next step queue its own widgets from an empty list.
		lastDepth.Clear();
		lastGameObjectList.Clear();
	}

	/// <summary>
	/// 显示点击的手-target:需要点击的物体
	/// </summary>
	/// <param name="target">Target.</param>
	void ShowTapHand(Transform target,Vector3 movepos){
		mSpHand.gameObject.SetActive(true);
		// Unity's parent setter keeps world scale, so localScale is reset to one afterwards to
		// match the target's scale; movepos offsets the hand from the target's pivot.
		mSpHand.transform.parent = target;
		mSpHand.transform.localPosition = Vector3.zero;
		mSpHand.transform.localPosition += movepos;
		mSpHand.transform.localScale = Vector3.one;

		for(int i = 0 ; i < lastGameObjectList.Count ; i++){
			UIWidget uiw =  lastGameObjectList[i].GetComponent<UIWidget>();
			lastDepth.Add(uiw.depth);
			uiw.depth += 100;
		}

		UI_Gold.Instance.mHeimu.gameObject.SetActive(true);
	}

	/// <summary>
	/// 关闭点击的手
	/// </summary>
	void CloseTapHand(){
		for(int i = 0 ; i < lastGameObjectList.Count ; i++){
			UIWidget uiw =  lastGameObjectList[i].GetComponent<UIWidget>();
			uiw.depth = lastDepth[i];
		}

		UI_Gold.Instance.mHeimu.gameObject.SetActive(false);

		// Also hides the arrow, but leaves the arrow's parent unchanged.
		mSpJiantou.gameObject.SetActive(false);
		mSpHand.gameObject.SetActive(false);
		mSpHand.transform.parent = transform;
		mSpHand.transform.localPosition = Vector3.zero;

		lastDepth.Clear();
		lastGameObjectList.Clear();
	}
	#endregion

	#region 锤子点击引导
	/// <summary>
	/// 锤子点击的引导
	/// </summary>
	private void FistTapGuide(){
		// With a two-second wait, Bg_Click is only enabled after the text has been up for two
		// seconds; the click then stores Guide_FistTap.
		ShowGuideTxt(Localization.Get("GuideFistTap"),2f);
		UIEventListener.Get(mBcBtn.gameObject).onClick = FistTapGuideClick;
	}
	/// <summary>
	/// 锤子点击的引导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void FistTapGuideClick(GameObject go){
		CloseGuideTxt();
		SetGuideFinish(Guide_FistTap);
	}
	#endregion
	#region 经验槽引导
	/// <summary>
	/// 经验槽引导
	/// </summary>
	public void ExpGuide(){
		StaticFuns.PauseGame(false);
		ShowGuideTxt(Localization.Get("GuideExp"),2f);
		// These four widgets are raised above the overlay by ShowArrow.
		lastGameObjectList.Add(UI_Gold.Instance.slExp.transform.FindChild("slfor").gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.slExp.transform.FindChild("jindutiao_bg").gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.lbLevel.gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.lbExp.gameObject);
		ShowArrow(UI_Gold.Instance.lbLevel.transform,Quaternion.Euler(Vector3.zero),new Vector3(-115f,0,0),new Vector3(-90f,0,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = ExpGuideClick;
	}
	/// <summary>
	/// 经验槽引导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void ExpGuideClick(GameObject go){
		// CloseArrow clears the shared lists before PlayerLevelRewardGuide queues the level-up
		// button.
		CloseArrow();
		// true keeps Bg_Click active for the next step, which assigns no handler to it.
		CloseGuideTxt(true);
		SetGuideFinish(Guide_Exp);
		PlayerLevelRewardGuide();
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
	}

	/// <summary>
	/// 升级引导
	/// </summary>
	private void PlayerLevelRewardGuide(){
		// The step finishes only through the level-up button, because Bg_Click's handler is set to
		// null.
		lastGameObjectList.Add(UI_Gold.Instance.btnLevelUp);
		ShowGuideTxt(Localization.Get("GuidePlayerLevelUpReward"),0);
		ShowTapHand(UI_Gold.Instance.btnLevelUp.transform,new Vector3(55,-32,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		UIEventListener.Get(UI_Gold.Instance.btnLevelUp).onClick = PlayerLevelRewardGuideClick;
	}

	private void PlayerLevelRewardGuideClick(GameObject go){
		CloseGuideTxt();
		CloseTapHand();
		SetGuideFinish(Guide_PlayerLevelReward);
		// Removing the listener component takes away the guide's onClick from the button.
		Destroy(UI_Gold.Instance.btnLevelUp.GetComponent<UIEventListener>());
	}
	#endregion
	#region 关卡条引导
	/// <summary>
	/// 关卡条引导
	/// </summary>
	public void LevelBarGuide(){
		// Starts the level bar step after a 1.5-second delay.
		Invoke("LevelBarGuideStart",1.5f);
	}

	private void LevelBarGuideStart(){
		ShowGuideTxt(Localization.Get("GuideLevelBar"),2f);
		lastGameObjectList.Add(UI_Gold.Instance.normalSlider.transform.FindChild("slbg").gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.normalSlider.transform.FindChild("slfor").gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.normalSlider.transform.FindChild("lvLable").gameObject);
		ShowArrow(UI_Gold.Instance.normalSlider.transform,Quaternion.Euler(Vector3.zero),new Vector3(-235,0,0),new Vector3(-215,0,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = LevelBarGuideClick;
	}
	/// <summary>
	/// 关卡条引导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void LevelBarGuideClick(GameObject go){
		CloseArrow();
		CloseGuideTxt();
		SetGuideFinish(Guide_LevelBar);
		// After the level bar step, opens the BossShow UI through Factory_UI.
		Factory_UI.CreateUI(ENUM_UI.BossShow,null);
	}

	#endregion
	#region 转盘数字引導
	/// <summary>
	/// 转盘数字引导
	/// </summary>
	public void DialNumGuide(){
		ShowGuideTxt(Localization.Get("GuideDialNum"),2f);
		lastGameObjectList.Add(UI_Gold.Instance.lbRewardZhuanpan.gameObject);
		// The 180-degree turn about Y mirrors the arrow so it points the other way, with a tween
		// from 160 to 170.
		ShowArrow(UI_Gold.Instance.lbRewardZhuanpan.transform,Quaternion.Euler(new Vector3(0,180,0)),new Vector3(160,0,0),new Vector3(170,0,0	));
		UIEventListener.Get(mBcBtn.gameObject).onClick = DialNumClick;
	}

	/// <summary>
	/// 转盘数字引導回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void DialNumClick(GameObject go){
		CloseArrow();
		CloseGuideTxt();
		SetGuideFinish(Guide_DialNum);
		// Resumes the game, which DialNumAddGuide paused, then grants a diamond reward and shows
		// the hand animation moving right and left.
		StaticFuns.ResumGame();

		StaticFuns.RewardCL.AddReward(ENUM_RewardType.Diamond, false);
		UI_Gold.Instance.mHandMove.isRightAndLeft = true;
		UI_Gold.Instance.mHandMove.gameObject.SetActive(true);
	}

	/// <summary>
	/// 转盘数字满引导
	/// </summary>
	public void DialNumAddGuide(){
		StaticFuns.PauseGame(false);
		ShowGuideTxt(Localization.Get("GuideDialAdd"),2f);
		// The -90-degree turn about Z points the arrow along Y, and the tween runs from +10 to -10
		// on the drop node.
		ShowArrow(UI_Gold.Instance.transform.FindChild("BasePanel/Bottom/drop"),Quaternion.Euler(new Vector3(0,0,-90)),new Vector3(0,10,0),new Vector3(0,-10,0));

		// Takes a dropLight effect from the pool and places it at a fixed world position.
		GameObject effect = ObjPools.GetEffectInstanceByName("dropLight");
		effect.transform.position = new Vector3(0.1f,0.6f,-10f);
		effect.SetActive(true);
		UIEventListener.Get(mBcBtn.gameObject).onClick = DialNumAddClick;
	}

	/// <summary>
	/// 转盘数字满了引君回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void DialNumAddClick(GameObject go){
		CloseArrow();
		CloseGuideTxt();
		SetGuideFinish(Guide_DialNumAdd);
		// Chains straight into DialNumGuide, so the game stays paused until that step's click.
		DialNumGuide();
	}
	#endregion
	#region Boss关卡引导
	/// <summary>
	/// BOSS关卡引导
	/// </summary>
	public void BossLevelGuide(){
		// Waits 6.5 seconds, then the step pauses the game once its arrow is shown.
		Invoke("BossLevelGuideStart",6.5f);
	}

	private void BossLevelGuideStart(){
		ShowGuideTxt(Localization.Get("GuideBossLevel"),2f);
		lastGameObjectList.Add(UI_Gold.Instance.bossSliderObj.transform.FindChild("lvLable").gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.bossSliderObj.transform.FindChild("lvDes").gameObject);
		ShowArrow(UI_Gold.Instance.bossSliderObj.transform,Quaternion.Euler(Vector3.zero),new Vector3(-235,0,0),new Vector3(-215,0,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = BossLevelGuideClick;
		StaticFuns.PauseGame(false);
	}
	/// <summary>
	/// BOSS关卡引导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void BossLevelGuideClick(GameObject go){
		CloseGuideTxt();
		CloseArrow();
		SetGuideFinish(Guide_BossLevel);
		// Chains into the boss reward step on the level-up button.
		BossRewardShowGuide();
	}


	#endregion
	#region Boss关卡限时引导
	/// <summary>
	/// BOSS关卡引导
	/// </summary>
	public void BossLevelTipGuide(){
		// Shows text only, with no highlight; its click stores the flag and resumes the game.
		ShowGuideTxt(Localization.Get("GuideBossLevelTip"),2f);
		UIEventListener.Get(mBcBtn.gameObject).onClick = BossLevelTipGuideClick;
	}
	/// <summary>
	/// BOSS关卡限时感导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void BossLevelTipGuideClick(GameObject go){
		CloseGuideTxt();
		SetGuideFinish(Guide_BossLevelTip);
		StaticFuns.ResumGame();
	}

	#endregion
	#region 道具使用引导
	/// <summary>
	/// 道具使用引导
	/// </summary>
	public void ItemUseGuide(){
		// Starts the item step after a 10-second delay.
		Invoke("ItemUseGuideStart",10f);
	}

	private void ItemUseGuideStart(){
		ShowGuideTxt(Localization.Get("GuideItemUse"),0);
		lastGameObjectList.Add(UI_Gold.Instance.btnZhendong);
		lastGameObjectList.Add(UI_Gold.Instance.btnZhendong.transform.FindChild("numBg").gameObject);
		// Takes the first UILabel found in the button's hierarchy, the button itself included.
		lastGameObjectList.Add(UI_Gold.Instance.btnZhendong.transform.GetComponentInChildren<UILabel>().gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.btnZhendong.transform.FindChild("numBg 1").gameObject);
		ShowArrow(UI_Gold.Instance.btnZhendong.transform,Quaternion.Euler(Vector3.zero),new Vector3(-70,0,0),new Vector3(-90,0,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		// The step finishes only through a click on the item button.
		UIEventListener.Get(UI_Gold.Instance.btnZhendong).onClick = ItemUseGuideClick;
	}

	/// <summary>
	/// 道具使用引导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void ItemUseGuideClick(GameObject go){
		CloseGuideTxt();
		CloseArrow();
		SetGuideFinish(Guide_ItemUse);
		Destroy(UI_Gold.Instance.btnZhendong.GetComponent<UIEventListener>());
	}
	#endregion
	#region 看视频的引导
	/// <summary>
	/// 看视频引导
	/// </summary>
	public void VedioGuide(){
		// Skips the step when CanShowVedioAd is false; the flag stays unset, so GuideCheack can
		// choose it again later.
		if(ParamDefs.CanShowVedioAd){
			Invoke("VedioGuideStart",2f);
		}
	}

	public void VedioGuideStart(){
		// Returns without storing the flag when either the button or its tip is hidden.
		if(!UI_Gold.Instance.btnVedio.activeSelf || !UI_Gold.Instance.vedioTip.gameObject.activeSelf){//如果没有显示视频按钮不进行引导
			return;
		}

		ShowGuideTxt(Localization.Get("GuideVedio"),0); 
		lastGameObjectList.Add(UI_Gold.Instance.btnVedio);
		lastGameObjectList.Add(UI_Gold.Instance.btnVedio.transform.FindChild("VedioTip/Label").gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.btnVedio.transform.FindChild("VedioTip/RedTip 1").gameObject);
		ShowTapHand(UI_Gold.Instance.btnVedio.transform,new Vector3(37,-40,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		UIEventListener.Get(UI_Gold.Instance.btnVedio).onClick = VedioGuideClick;
	}

	/// <summary>
	/// 看视频引导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void VedioGuideClick(GameObject go){
		CloseGuideTxt();
		CloseTapHand();
		SetGuideFinish(Guide_Vedio);
		// Chains into the rank step, which RankGuide starts two seconds later.
		RankGuide();
		Destroy(UI_Gold.Instance.btnVedio.GetComponent<UIEventListener>());
	}
	#endregion
	#region 排名引导
	/// <summary>
	/// 排名引导
	/// </summary>
	public void RankGuide(){
		Invoke("RankGuideStart", 2f);
	}

	/// <summary>
	/// 排名引导开始
	/// </summary>
	public void RankGuideStart(){
		// Checked again after the delay because the network state or the flag may have changed
		// since the call.
		if(!StaticFuns.isNetLine || isGuideFinish(Guide_Rank)){//没有网络或已完成不进行引导
			return;
		}

		ShowGuideTxt(Localization.Get("GuideRank"),0);
		lastGameObjectList.Add(UI_Gold.Instance.btnRank);
		ShowTapHand(UI_Gold.Instance.btnRank.transform,new Vector3(37,-40,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		UIEventListener.Get(UI_Gold.Instance.btnRank).onClick = RankGuideClick;
	}

	/// <summary>
	/// 排名引导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void RankGuideClick(GameObject go){
		CloseGuideTxt();
		CloseTapHand();
		Destroy(UI_Gold.Instance.btnRank.GetComponent<UIEventListener>());
		SetGuideFinish(Guide_Rank);
	}
	#endregion
	#region 社区引导

	public void ShequGuide(){
		// Called without a delay, so the network and flag checks happen right away.
		if(!StaticFuns.isNetLine || isGuideFinish(Guide_Shequ)){//没有网络或已完成不进行引导
			return;
		}
		ShowGuideTxt(Localization.Get("GuideShequ"),0);
		lastGameObjectList.Add(UI_Gold.Instance.btnCom);
		ShowTapHand(UI_Gold.Instance.btnCom.transform,new Vector3(37,-40,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		UIEventListener.Get(UI_Gold.Instance.btnCom).onClick = ShequGuideClick;
	}
	/// <summary>
	/// 社区引导回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void ShequGuideClick(GameObject go){
		CloseGuideTxt();
		CloseTapHand();
		SetGuideFinish(Guide_Shequ);
		// The last step of the online chain, so it checks whether the whole guide can be marked
		// over.
		CheackAllGuideIsOver();
		Destroy(UI_Gold.Instance.btnCom.GetComponent<UIEventListener>());
	}
	#endregion
	#region 英雄引导
	/// <summary>
	/// 英雄引导1
	/// </summary>
	public void HeroGuide(){
		Invoke("HeroGuideStart",6.5f);
	}

	/// <summary>
	/// The step pauses the game and sets isUseHeroGuide on UI_Gold.
	/// </summary>
	public void HeroGuideStart(){
		ShowGuideTxt(Localization.Get("GuideHero1"),0);
		lastGameObjectList.Add(UI_Gold.Instance.btnHeroSelect);
		lastGameObjectList.Add(UI_Gold.Instance.spHeroHead.gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.lbHeroName.gameObject);
		ShowTapHand(UI_Gold.Instance.btnHeroSelect.transform,new Vector3(35,-25,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		UIEventListener.Get(UI_Gold.Instance.btnHeroSelect).onClick = HeroGuideClick;
		UI_Gold.Instance.isUseHeroGuide = true;
		StaticFuns.PauseGame(false);
	}

	/// <summary>
	/// Only removes the text and hand; it stores no flag and leaves the hero button's listener in
	/// place.
	/// </summary>
	private void HeroGuideClick(GameObject go){
		CloseGuideTxt();
		CloseTapHand();
	}
	#endregion
	#region 法师炎爆
	/// <summary>
	/// 法师炎爆
	/// </summary>
	public void FashiyanbaoGuide(){
		// Shows no text; the hand animation runs without the right-and-left motion, and the flag
		// is stored at once.
		UI_Gold.Instance.mHandMove.isRightAndLeft = false;
		UI_Gold.Instance.mHandMove.gameObject.SetActive(true);
		SetGuideFinish(Guide_Fashiyanbao);
	}

	private void FashiyanbaoGuideClick(GameObject go){
		CloseGuideTxt();
		CloseTapHand();
		SetGuideFinish(Guide_Fashiyanbao);
		UIEventListener.Get(UI_Gold.Instance.btnYanbao).onClick = null;
		CheackAllGuideIsOver();

	}
	#endregion
	#region 法师戴费布里一次提示
	/// <summary>
	/// 法师戴费布里一次提示
	/// </summary>
	public void FashiOverGuide(){
		Invoke("FashiOverGuideStart",4f);
	}

	/// <summary>
	/// The flag is stored as soon as the step is shown, not when it is clicked.
	/// </summary>
	public void FashiOverGuideStart(){
		ShowGuideTxt(Localization.Get("GuideFashiOver"),0);
		lastGameObjectList.Add(UI_Gold.Instance.btnHeroSelect);
		lastGameObjectList.Add(UI_Gold.Instance.spHeroHead.gameObject);
		lastGameObjectList.Add(UI_Gold.Instance.lbHeroName.gameObject);
		ShowTapHand(UI_Gold.Instance.btnHeroSelect.transform,new Vector3(35,-25,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		UIEventListener.Get(UI_Gold.Instance.btnHeroSelect).onClick = FashiOverClick;
		SetGuideFinish(Guide_FashiOver);
	}

	private void FashiOverClick(GameObject go){
		CloseGuideTxt();
		CloseTapHand();
		// The click only closes the overlay and checks whether the whole guide is over.
		CheackAllGuideIsOver();
	}
	#endregion
	#region Boss关卡领奖
	/// <summary>
	/// Boss关卡领奖
	/// </summary>
	public void BossRewardShowGuide(){
		// Same highlight pattern as PlayerLevelRewardGuide on the level-up button, but stores
		// Guide_BossRewardShow.
		lastGameObjectList.Add(UI_Gold.Instance.btnLevelUp);
		ShowGuideTxt(Localization.Get("GuideBossReward"),0);
		ShowTapHand(UI_Gold.Instance.btnLevelUp.transform,new Vector3(55,-32,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		UIEventListener.Get(UI_Gold.Instance.btnLevelUp).onClick = BossRewardShowGuideClick;
	}

	private void BossRewardShowGuideClick(GameObject go){
		CloseGuideTxt();
		CloseTapHand();
		SetGuideFinish(Guide_BossRewardShow);
		Destroy(UI_Gold.Instance.btnLevelUp.GetComponent<UIEventListener>());
	}
	#endregion
	#region 摇奖引导
	/// <summary>
	/// 摇奖引導
	/// </summary>
	public void YaojiangGuide(){
		// Skips the step when CanShowYJ is false; when it is true, the step starts after five
		// seconds.
		if(ParamDefs.CanShowYJ){
			Invoke("YaojiangGuideStart",5f);
		}
	}

	private void YaojiangGuideStart(){
		// Stops the button's rotation and resets its angle so the hand lines up with it; the click
		// turns the rotation back on.
		UI_Gold.Instance.YJBtn.GetComponent<MyRotateThis>().enabled = false;
		UI_Gold.Instance.YJBtn.transform.localRotation = Quaternion.Euler(Vector3.zero);
		lastGameObjectList.Add(UI_Gold.Instance.YJBtn);
		lastGameObjectList.Add(UI_Gold.Instance.lbyaojiangmianfei.gameObject);
		ShowGuideTxt(Localization.Get("GuideYaojiang"),0);
		ShowTapHand(UI_Gold.Instance.YJBtn.transform,new Vector3(30,-30,0));
		UIEventListener.Get(mBcBtn.gameObject).onClick = null;
		UIEventListener.Get(UI_Gold.Instance.YJBtn).onClick = YaojiangGuideClick;
	}

	private void YaojiangGuideClick(GameObject go){
		UI_Gold.Instance.YJBtn.GetComponent<MyRotateThis>().enabled = true;
		CloseGuideTxt();
		CloseTapHand();
		SetGuideFinish(Guide_Yaojiang);
		Destroy(UI_Gold.Instance.YJBtn.GetComponent<UIEventListener>());
		CheackAllGuideIsOver();
	}
	#endregion
}
