/*
 * Drives the play scene: Start builds the UI and then restores map buffs, monsters and scene
 * things from saved client state. Monsters spawn in pairs of positions, followed by one elite
 * slot, while a repeating check refills empty, visible points. A registered map-change event stops
 * pending spawns, loads the new level model, and may revert the hero to id 1. Boss clears advance
 * to the next map and save, and a timed night activity spawns reward box monsters. Gold and gift
 * positions are written back and the game is saved on pause and quit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
///     
///    城镇场景是生成所有的角色，怪物，以及场景道具
/// </summary>
public class Level_Normal : Level_Base
{
    static Level_Normal mInstance;
    public static Level_Normal Instance{get{return mInstance;}}

    protected override void Awake()
    {
        base.Awake();
        // The static reference is cleared in OnDestroy, which also unregisters the map-change
        // listener that Start registers.
        mInstance = this;
    }

    void OnDestroy()
    {
        mInstance = null;
        EventListener.Instance.UnregistEventListener("EventChangedMap", CallBackMapChange);
    }
    public LevelModel levelModel;

    void Start()
    {
        if (LevelMgr.LData.levelName == "Main")
        {
            Factory_UI.CreateUI(ENUM_UI.Main, null);
        }
        else if (LevelMgr.LData.levelName == "MainScene")
        {
            //创建游戏界面
            Factory_UI.CreateUI(ENUM_UI.Gold, null);
            ObjPools.InitPool();
            // levelModel must be set before InitLevel, because DoInitMonsters calls PlayBGMusic,
            // which reads it.
            levelModel = Excel_Base<Excel_Level>.Instance.GetLevelModelByID(AGameClient.Instance.mapComponent.Level);
            if (null != UILoading.Instance)
            {
                UILoading.Instance.OnCloseUI();
            }

            InitLevel(AGameClient.Instance.isFirstInstall);

            if (AGameClient.Instance.isFirstInstall)
            {
                TalkingDataMgr.OnBeginChapter(1);
            }
        }


        // The listener is registered for both scene names and for any other name as well.
        EventListener.Instance.RegistEventListener("EventChangedMap", CallBackMapChange);
    }

    void CallBackMapChange(EventBase eb)
    {
        CancelInvoke("CheckIfCreateNewMonster");
        // Cancelling the repeating spawn check and every running coroutine stops monsters or
        // things from the old level appearing after the switch.
        StopAllCoroutines();
        levelModel = (LevelModel)eb.eventValue;  
        // Passing true only calls ZhuanTai.SpeedUp; DoInitMonsters is not started from here.
        InitMonsters(true);


        //删除场景中的铜钱
        StaticFuns.ClearAllAttCoin();

        // canUse ends true only when the current hero is not 1, the chapter is at least 7 and the
        // current id is absent from myHeroList; for example, hero 2 in chapter 8 with myHeroList
        // {1} reverts to hero 1.
        bool canUse = true;
        //判断是否有法师
        if (AGameClient.Instance.myAvatar.CurHeroId != 1 && AClientApis.GetCurChapter() >= 7)//章节<7v的法师不需要判断
        {
            for (int i = 0; i < AGameClient.Instance.myAvatar.myHeroList.Count; i++)
            {
                if (AGameClient.Instance.myAvatar.CurHeroId == AGameClient.Instance.myAvatar.myHeroList[i])
                {
                    canUse = false;
                    break;
                }
            }
        }
        else
        {
            canUse = false;
        }
        //删除法师
        if (canUse)
        {
            AGameClient.Instance.myAvatar.CurHeroId = 1;
            StaticFuns.CreateHero(1);
            if (null != GuideMgr.Instance && !GuideMgr.Instance.isGuideFinish("Guide_FashiOver"))
            {
                GuideMgr.Instance.FashiOverGuide();
            }
        }
    }

    void PlayBGMusic()
    {
        AudioManager.Instance.StopMusic();

        // The level id modulo 4 picks the track; for example, level 6 gives 2, so a boss level
        // plays songPt11 and a normal level plays songPt5.
        int songIndex = levelModel.levelId % 4;
        if (levelModel.isBossLevel)
        {
            if (songIndex == 2)
            {
                AudioManager.Instance.PlayAudio("Music/songPt11", AudioType.MUSIC, null, false);
            }
            else {
                AudioManager.Instance.PlayAudio("Music/songPt12", AudioType.MUSIC, null, false);
            }

        }
        else
        {
            if (songIndex == 1)
            {
                AudioManager.Instance.PlayAudio("Music/songPt1", AudioType.MUSIC, null, false);
            }
            else {
                AudioManager.Instance.PlayAudio("Music/songPt5", AudioType.MUSIC, null, false);
            }
        }
    }

    /// <summary>
    /// 初始化场景
    /// </summary>
    void InitLevel(bool showAnimation = false)
    {
		InitMapBuff ();

        //创建怪兽
        InitMonsters(showAnimation);

        //生成Thing
        List<ThingInfo> things = AClientApis.GetThingsInfo();
        // Only a first install raises the wall, and InitThings does so only when animation is also
        // on.
        bool upWall = AGameClient.Instance.isFirstInstall;
        StartCoroutine(InitThings(things, showAnimation, upWall));

    }

	void InitMapBuff()
	{
		//恢复太阳
		if(null != AGameClient.Instance.mapComponent.GetBuff(MapBuffType.Eclpse))
		{
			StaticFuns.SkillEclipse();
		}

		//恢复天空
		if(null != AGameClient.Instance.mapComponent.GetBuff(MapBuffType.RedSky))
		{
			StaticFuns.Skill_RedSky();
		}

		//恢复降雨
		MapBuffInfo buffRain  = AGameClient.Instance.mapComponent.GetBuff(MapBuffType.Rain);
		if(null !=  buffRain)
		{
            StaticFuns.DoChangeWeather(buffRain);
		}

		//恢复降雪
		MapBuffInfo buffSnow  = AGameClient.Instance.mapComponent.GetBuff(MapBuffType.Snow);
		if(null != buffSnow)
		{
            StaticFuns.DoChangeWeather(buffSnow);
		}
	}

    /// <summary>
    /// 初始化怪兽
    /// </summary>
    void InitMonsters(bool showAnimation = true)
    {
        // With animation this only calls SpeedUp; without it, DoInitMonsters runs with animation
        // off, so it never waits.
        if (showAnimation)//刚进来有
        {
            StaticFuns.ZhuanTai.SpeedUp();
        }
        else
        {
            StartCoroutine(DoInitMonsters(showAnimation));
        }
    }

    //初始化怪兽逻辑
    public IEnumerator DoInitMonsters(bool showAnimation = true)
    {

        PlayBGMusic();

        //去除重复怪兽
        List<MonsterInfo> hadMonsterList = new List<MonsterInfo>();

        //创建怪
        int[] arrs = new int[] { 3, 4, 2, 5, 1, 6, 0 };
        // i takes the values 0, 2 and 4, creating positions 3 and 4, then 2 and 5, then 1 and 6;
        // position 0 is left for the elite step below.
        for (int i = 0; i < arrs.Length - 1; i += 2)
        {
            MonsterInfo mf1 = null;
            MonsterInfo mf2 = null;
            if (i < arrs.Length)
            {
                mf1 = AClientApis.GetMonsterByPos(arrs[i]);
            }
            if (i + 1 < arrs.Length - 1)
            {
                mf2 = AClientApis.GetMonsterByPos(arrs[i + 1]);
            }
            if (mf1 != null)
            {
                StaticFuns.CreateMonster(mf1);
            }
            if (mf2 != null)
            {
                StaticFuns.CreateMonster(mf2);
            }

            if (showAnimation)
            {
                // Each pair waits 0.3 seconds when animated, so the three pairs take about 0.9
                // seconds.
                yield return new WaitForSeconds(0.3f);
            }
        }
        //生成精英怪
        MonsterInfo mf = null;


        mf = AClientApis.GetMonsterByPos(arrs[arrs.Length - 1]);
        if (mf != null)
        {
            if (showAnimation && mf.IsElite)
            {
                // An animated elite first gets a crow effect on its spawn point, destroyed after
                // 3.1 seconds, and then a 1.5 second wait before the monster appears.
                GameObject ef = Factory_Objs.CreateEffect("CrowstormEffect", StaticFuns.MonsterPoints[mf.posIndex].transform);
                ef.SetActive(true);
                ef.GetComponent<EffectPlayer>().ResetDestroyTime(3.1f);

                yield return new WaitForSeconds(1.5f);
            }
            MonsterEntity me = StaticFuns.CreateMonster(mf);
            if (showAnimation && mf.IsElite)
            {
                me.PlayLaugh();

                me.Speak(TalkType.Birth, true);
                yield return new WaitForSeconds(1.5f);
            }
        }


        // Refilling starts after one second and repeats every three seconds, only once the initial
        // spawns are done.
        StaticFuns.ZhuanTai.Reset();

        InvokeRepeating("CheckIfCreateNewMonster", 1f, 3f);

        if (null != UI_Gold.Instance)
        {
            UI_Gold.Instance.RefreshUIAfterInitMonster();
        }

        //广告
        if (AGameClient.Instance.mapComponent.Level > 4 && AGameClient.Instance.mapComponent.Level != 13)//13都是剧情关，不弹广告
        {
            ADMgr.SetBannerState(true);
        }
        else
        {
            ADMgr.SetBannerState(false);
        }

        if (!AClientApis.isBossLevel())
        {
            // On non-boss levels the pool instances are cleared one second after setup.
            Invoke("DestoryAllInc", 1f);
        }
    }

    

    void DestoryAllInc()
    {
        ObjPools.ClearAllPoolInc();
    }
    //创建Things
    IEnumerator InitThings(List<ThingInfo> things, bool animation = false, bool upWall = false)
    {
        //播放墙升起的特效
        if (animation && upWall)
        {
            StaticFuns.Skill_RoseWall(10.0f);
        }

        for (int i = 0; i < things.Count; i++)
        {
            StaticFuns.CreateThing(things[i], animation);
            // With animation, a 0.2 second pause follows things 0, 4, 8 and so on, so every fourth
            // thing starts a new batch.
            if (animation && i % 4 == 0)
            {
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    /// <summary>
    /// 检测是否需要刷新某个位置的怪兽
    /// </summary>
    void CheckIfCreateNewMonster()
    {

        //Boss关不刷	
        if (levelModel.isBossLevel && !isOpeningLast8GotoActivity)
        {
            return;
        }
        //防止spr9_4未完成导致场景被动点位置为空
        if (null == StaticFuns.MonsterPoints)
        {
            return;
        }

        for (int i = 0; i < StaticFuns.MonsterPoints.Length; i++)
        {
			
            // A point is refilled only when it has no child monster and its z position is above
            // 1.6.
            if (StaticFuns.MonsterPoints[i].transform.childCount == 0)//此个点位没有怪兽
            {
                if (StaticFuns.MonsterPoints[i].transform.position.z > 1.6f)//且存活在屏幕上
                {
                    //宝箱公告		生成奖励宝箱怪
                    if (isOpeningLast8GotoActivity
                        && hadKilledBoxCount <= (2 - 1)
                        && StaticFuns.GetCurBoxMonsterCount() <= 0)
                    {
                        BoxMonster bm = (BoxMonster)StaticFuns.CreateMonster(new MonsterInfo() { posIndex = i, Id = 1000, hpPercentage = 1f, SkillId = -1 });

                        TimeSpan ts = DateTime.Now - nightStartAcitivtyTime;

                        // The timer is the time left in the 120 second window, capped at 45; after
                        // 90 seconds it is 30, and after 30 seconds it is 45.
                        if ((120 - ts.TotalSeconds) <= 45d)
                        {
                            bm.sec = 120 - (int)ts.TotalSeconds;
                        }
                        else
                        {
                            bm.sec = 45;
                        }
                    }
                    else if (!levelModel.isBossLevel)
                    {
                        MonsterInfo mi = AClientApis.GetNextBornMonster(levelModel);

                        mi.posIndex = i;
                        StaticFuns.CreateMonster(mi);
                    }


                }
            }
        }
    }

	/// <summary>
	/// Updates the gold infos.退出游戏时，上传本场景金币的精灵信息.
	/// </summary>
	public void UpdateGoldInfos()
	{
        if (null != Data_SceneObjs.Instance)
        {
            // 先获取场景金币
            List<ThingInfo> things = new List<ThingInfo>();
            List<Transform> goldTs=	Data_SceneObjs.Instance.GetGolds();
            List<Transform> giftTs = Data_SceneObjs.Instance.GetGifts();
            for (int i = 0; i < goldTs.Count; i++)
            {
                Transform chil = goldTs[i];
                ThingInfo thing = new ThingInfo();
                // Gold pieces are saved as id 100, while gifts below take their id from the
                // RewardBox type, and both store local transforms.
                thing.Id = 100; 
                thing.position = chil.localPosition;
                thing.angles = chil.localEulerAngles;
                thing.scalss = chil.localScale;
                things.Add(thing);
            }

            for (int i = 0; i < giftTs.Count; i++)
            {
                Transform chil = giftTs[i];
                ThingInfo thing = new ThingInfo();
                RewardBox rb = chil.GetComponent<RewardBox>();
                thing.Id = (int)rb.BoxType;
                thing.position = chil.localPosition;
                thing.angles = chil.localEulerAngles;
                thing.scalss = chil.localScale;
                things.Add(thing);
            }
            // 调用接口传递金币信息
            AClientApis.UpdateThingsInfo(things);
        }

	}

	/// <summary>
	/// Adds the gods.详见策划书生成金币函数
    /// * 触发函数
	/// </summary>
	/// <param name="p">P.</param>
	/// <param name="count">Count.</param>
	public void AddGods(Vector3 p,int count)
	{
		// The new things are always animated and never raise the wall.
		List<ThingInfo> things = StaticFuns.CreateThingInfoFromPoint(p,count);
		StartCoroutine(InitThings(things, true, false));

		AudioManager.Instance.PlayAudio("Music/dropGoldTip", AudioType.SOUND, null, false);
	}

    /// <summary>
    /// 过关
    /// </summary>
    public void CheckIfNextLevel()
    {
        if (levelModel.isBossLevel)
        {
            // The level advances only once a boss level's Percentage reaches 1.0.
            if (AGameClient.Instance.mapComponent.Percentage >= 1.0f)
            {
                DebugHelper.Log("===通关了================================CheckIfNextLevel:" + AGameClient.Instance.mapComponent.Level);
                if (levelModel.isBossLevel)
                {
                    TalkingDataMgr.CompleteChapter(AClientApis.GetCurChapter());
                    TalkingDataMgr.OnBeginChapter(AClientApis.GetCurChapter() + 1);

                    //		消费币种
                    TalkingDataMgr.UseItem("Gold", AGameClient.Instance.myAvatar.curChapterCostGold);

                    // This records spending minus earnings; for example, cost 500 and earned 200
                    // reports 300. Both counters then restart at zero for the next chapter.
                    TalkingDataMgr.UseItem("CostGold", AGameClient.Instance.myAvatar.curChapterCostGold - AGameClient.Instance.myAvatar.curChapterEarnedGold);

                    AGameClient.Instance.myAvatar.curChapterCostGold = 0;
                    AGameClient.Instance.myAvatar.curChapterEarnedGold = 0;
                }

                AClientApis.GotoMap(levelModel.levelId + 1);
                GameDataManager.Save();

                StaticFuns.GCOperation();

                if (AGameClient.Instance.mapComponent.Level >= 10)
                {
                    // Reading Level after GotoMap, the rate prompt appears at 11, 21, 31 and so
                    // on.
                    if (AGameClient.Instance.mapComponent.Level % 10 == 1)
                    {
                        Util_SDK.Instance.ShowRate();
                    }
                }
            }
        }

    }

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.R))
		{
			// Range with integer bounds excludes the maximum, so R adds a reward type from 3 to 7.
			int effectType = UnityEngine.Random.Range(3,8);
            StaticFuns.RewardCL.AddReward((ENUM_RewardType)effectType);
		}
		else if(Input.GetKeyDown(KeyCode.T))
		{
			StaticFuns.ResumGame();
		}
	}




    #region 处理73的活动奖励箱子
    /// <summary>
    /// The open flag gates box spawning in CheckIfCreateNewMonster, and the kill count limits it to
    /// two boxes.
    /// </summary>
    bool isOpeningLast8GotoActivity = false;
    int hadKilledBoxCount = 0;
    public int HadKilledBoxCount { 
        get { return hadKilledBoxCount; } 
        
        set{ 
            hadKilledBoxCount = value; 
                    //杀死了两个箱子

            if (hadKilledBoxCount >= 2)
            {
                // The second kill closes the activity early, which also cancels the pending 120
                // second close.
                CloseLast8GotoActivity();
            }
        } 
    }


    GameObject nightAcitivtyTip = null;

    DateTime nightStartAcitivtyTime;


    public void OpenLast8GotoActivity()
    {
        // A second call while the activity is open does not restart the timer or reset the kill
        // count.
        if (isOpeningLast8GotoActivity) { return; }

        nightStartAcitivtyTime = DateTime.Now;
        isOpeningLast8GotoActivity = true;
        hadKilledBoxCount = 0;
        nightAcitivtyTip = UI_Gold.Instance.signShowControl.AddSign(Localization.Get("NightActivityTip"),false);

        Invoke("CloseLast8GotoActivity", 120);
    }

    public void CloseLast8GotoActivity()
    {
        // Cancelling first stops the timed call from running again after an early close caused by
        // kills.
        CancelInvoke("CloseLast8GotoActivity");
        if (null != nightAcitivtyTip)
        {
            UI_Gold.Instance.signShowControl.DeleteSign(nightAcitivtyTip);
        }

        isOpeningLast8GotoActivity = false;

        // Box monsters still alive are removed once the activity ends.
        StaticFuns.ClearALlBoxMonster();
    }
    #endregion


    


    #region 存档数据

    public void SaveData()
    {
        //镜杀一切实时数据
        if (null != UI_Gold.Instance)
        {
            // Gold and gift positions are collected only while the gold UI exists; the game is
            // saved either way.
            UpdateGoldInfos();
        }

        GameDataManager.Save();
    }

    void OnApplicationPause()
    {
        SaveData();
    }

	void OnApplicationQuit()
	{
        // The income and expenditure record is saved before the general save, and only when
        // GameWeight exists.
        if (null != GameWeight.Instance)
		GameWeight.Instance.IncomeAndExpenditureSave();

        SaveData();
	}

    #endregion
}
