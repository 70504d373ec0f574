/*
 * Static helpers for the coin-pusher scene: they find scene objects by tag, build and clear
 * monsters on the seven slots, run monster and player skills, drop reward boxes, and work out
 * offline-gold, VIP, reward-timer and boss-rob values from the avatar on AGameClient.Instance.
 * Most scene properties look up a tagged object on first use and cache it in a static field.
 * MonsterPoints is the shared backbone: creation, clearing, targeting and drop code all index it
 * by a monster's posIndex, so its name-sorted order must stay stable. Skill effects flow through
 * beDoSkill and RemoveBeDoSkill, which also keep each monster's beDoSkillList in step. Pause and
 * resume feed into JudgeBossAttack, which reschedules boss robbing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Holoville.HOTween;


//和场景有关的静态方法存储处
public class StaticFuns {
    //
    private static GameObject[] points;//怪物上键的坐标点
    private static GameObject[] laughBoxPoints;//笑箱子的坐标点
    public static bool isNetLine = true;
    /// <summary>
    /// Every Lightning or FireBall box made by JYMonsterDropOut on a boss level is added here;
    /// ClearAllAttCoin returns each one to the pool and then empties the list, so the list and the
    /// live boxes stay in step.
    /// </summary>
    public static List<GameObject> BossLevelAttCoinList=new List<GameObject>();
    public static List<string> VIPUSerList = new List<string>();
    public static List<string> BadManList = new List<string>();

    /// <summary>
    /// Unit scale copied into every ThingInfo built by CreateThingInfoFromPoint; nothing in this
    /// class writes it, so dropped gold always spawns at scale 1.
    /// </summary>
    private static Vector3 mCoinScole = new Vector3(1f,1f,1f);
	public static Vector3 CoinScole
	{
		get { return mCoinScole; }
	}

	private static int coinAddSecond = -1;
	/// <summary>
	/// The getter overwrites the backing field with 60 on every read, so the -1 initial value is
	/// never returned and callers always get 60.
	/// </summary>
	public static int AddCoinSecond
	{
		get 
		{
            coinAddSecond = 60;
			return coinAddSecond;
		}
	}

	
	public static int mMaximumDailyGoldOffline = -1;
	/// <summary>
	/// Derived on every read from the current chapter and the avatar. Example: chapter 5 and
	/// MaxOffLineCoin 40 give (5-1)*2+40 = 48; any result of 120 or more is cut to 120. The VIP
	/// bonus is added after that cut, so a paying player can exceed 120 (120 + 100 at VIP 5).
	/// GetOffLineCoinAddNum and GetBossRewardTxtByLevel both read this property.
	/// </summary>
	public static int MaximumDailyGoldOffline
	{
		get 
		{ 
			mMaximumDailyGoldOffline = (AClientApis.GetCurChapter() - 1) * 2 +AGameClient.Instance.myAvatar.MaxOffLineCoin; 
			if(mMaximumDailyGoldOffline>=120)
			{
				mMaximumDailyGoldOffline = 120;
			}
			// PayedMoney above zero means CurVIPLv is at least 1, so the bonus here ranges from 10
			// to 100.
			if(AGameClient.Instance.myAvatar.PayedMoney>0)
			{
				mMaximumDailyGoldOffline+=GetVipOffLineGoldNum();
			}
			return mMaximumDailyGoldOffline; 
		}
	}





	/// <summary>
	/// The tagged points are fetched once and then reused until the cached array is null or empty.
	/// Their position in the array is the slot index (posIndex) used by CreateMonster,
	/// ClearAllMonster, GetAllLifeMonster and the skill code, so the order must be fixed, which the
	/// sort below provides.
	/// </summary>
	public static GameObject[] MonsterPoints
	{
		get {
			if(points==null||points.Length==0)
			{
				points= GameObject.FindGameObjectsWithTag("MonsterPoint");
                // Bubble sort by GameObject name, ascending with string.CompareTo. The comparison
                // is by characters, not by numeric value: a point named "P10" sorts before "P2",
                // so names need a consistent width for slot order to match intent.
                for (int i = points.Length - 1; i >= 0;i-- )
                {
                    for (int k = 0; k < i;k++ )
                    {
                        if (points[k].name.CompareTo(points[k+1].name) > 0)
                        {
                            GameObject tempObj = points[k];
                            points[k] = points[k + 1];
                            points[k + 1] = tempObj;
                        }
                    }
                }
			}

			return points;
		}
	}

	

	private static BoxTime mBoxTime=null;
	/// <summary>
	/// Instantiates the chest prefab from Resources the first time it is read and returns the same
	/// BoxTime afterwards. Unity's overloaded == treats a destroyed object as null, so a new one is
	/// made if the cached chest was destroyed.
	/// </summary>
	public static BoxTime BoxTimeIs
	{
		get {
			if(mBoxTime==null)
			{
				UnityEngine.Object boxTimePrefb=Resources.Load("P_Others/D_Chest_Gold");
				mBoxTime=((GameObject)UnityEngine.Object.Instantiate(boxTimePrefb)).GetComponent<BoxTime>();
			}
			return mBoxTime;
		}
	}




	/// <summary>
	/// Same caching rule as MonsterPoints, but the points keep whatever order
	/// FindGameObjectsWithTag returns; nothing here sorts them.
	/// </summary>
	public static GameObject[] LaughPoints
	{
		get {
			if(laughBoxPoints==null||laughBoxPoints.Length==0)
			{
				laughBoxPoints= GameObject.FindGameObjectsWithTag("LaughBoxPoint");
			}
			return laughBoxPoints;
		}
	}




	private static GameObject mShootGoldModel=null;
	/// <summary>
	/// Tag lookup runs only while the cached reference compares equal to null. Because Unity's ==
	/// reports destroyed objects as null, the object is found again after a scene reload. The same
	/// pattern is used by the properties that follow.
	/// </summary>
	public static GameObject ShootGoldModel
	{
		get {
			if(null==mShootGoldModel)
			{
				mShootGoldModel=GameObject.FindGameObjectWithTag("ShootGoldModel");
			}
			return mShootGoldModel;
		}
	}

	private static BottomColliderLogic mBottomCollider=null;
	/// <summary>
	/// GetComponent is called on the tagged "Bridge" object; the cached value is the component, not
	/// the GameObject, and Skill_Vibrate reaches VibNumAdd through it.
	/// </summary>
	public static BottomColliderLogic BottomCollider
	{
		get {
			if(null==mBottomCollider)
			{
				mBottomCollider=GameObject.FindGameObjectWithTag("Bridge").GetComponent<BottomColliderLogic>();
			}
			return mBottomCollider;
		}
	}

	private static GameObject mWall=null;
	public static GameObject Wall
	{
		get {
			if(null==mWall)
			{
				mWall=GameObject.FindGameObjectWithTag("Wall");
			}
			return mWall;
		}
	}

	private static TableRotate mZhuantai=null;
	public static TableRotate ZhuanTai
	{
		get {
			if(null==mZhuantai)
			{
				mZhuantai=GameObject.FindGameObjectWithTag("ZhuanTai").GetComponent<TableRotate>();
			}
			return mZhuantai;
		}
	}

	private static RewardCircle mRewardCircle=null;
	public static RewardCircle RewardCL
	{
		get {
			if(null==mRewardCircle)
			{
				mRewardCircle=GameObject.FindGameObjectWithTag("RewardCircle").GetComponent<RewardCircle>();
			}
			return mRewardCircle;
		}
	}

	private static GameObject playerObj=null;
	/// <summary>
	/// The setter lets other code replace the cached player; a null assignment makes the next read
	/// search for the "Player" tag again.
	/// </summary>
	public static GameObject CurPlayerObj
	{
		get { 
			if(null==playerObj)
			{
				playerObj=GameObject.FindGameObjectWithTag("Player");
			}
			return playerObj;
		}
		set { 
			playerObj=value;
		}
	}


	private static GameObject moduleHitPoint=null;
	public static GameObject ModuleHitPoint
	{
		get {
			if(null==moduleHitPoint)
			{
				moduleHitPoint=GameObject.FindGameObjectWithTag("ModuleHitPoint");
			}
			return moduleHitPoint;
		}
	}

	private static GameObject weatherContainer=null;
	public static GameObject WeatherContainer
	{
		get {
			if(null==weatherContainer)
			{
				weatherContainer=GameObject.FindGameObjectWithTag("Weather");
			}
			return weatherContainer;
		}
	}







	//从关卡获取真正的关卡怪物数据信息
	public static List<MonsterInfo> CreateRealLevelDataFromModel(LevelModel levelModel)
	{
		// Always yields one MonsterInfo per slot 0..6. Boss levels place their configured monsters
		// first and fill the gaps randomly; other levels fill every slot randomly, with level 3
		// fixing three slots. The final sort by posIndex means list index equals slot index.
		List<MonsterInfo> moninfoList=new List<MonsterInfo>();
		//首先添加固定的怪物
		if(levelModel.isBossLevel)
		{
			BossLevel bossLevel=(BossLevel)levelModel;
			
			// initPosL, initMonsterL and levelMonsterSkill are read in parallel by the same index,
			// so the two lists that follow must be at least as long as initPosL.
			for(int i=0;i<bossLevel.initPosL.Count;i++)
			{
				MonsterInfo mi=new MonsterInfo();
				mi.Id=bossLevel.initMonsterL[i];
				mi.posIndex=bossLevel.initPosL[i];
                mi.SkillId = bossLevel.levelMonsterSkill[i];
				moninfoList.Add(mi);
			}
			//添加随机可出现的怪物
            for (int i = 0; i < 7;i++)
            {
                // Only slots not claimed by a configured boss monster get a random unlocked
                // monster. Example: initPosL {0, 3} leaves slots 1, 2, 4, 5 and 6 random, giving
                // seven entries in total.
                if (!bossLevel.initPosL.Contains(i))
                {
                    MonsterInfo mif = GetRandomUnLockMonster();
                    mif.posIndex = i;
                    moninfoList.Add(mif);
                }
            }
		}
		else{
			//获取怪物数量
            for (int i = 0; i < 7;i++)
            {
                MonsterInfo mif = null;
                // On level 3, slots 0, 3 and 5 are given monster Id 4 with no skill set; the other
                // four slots are random.
                if (levelModel.levelId == 3)
                {
                    if (i == 0 || i == 3 || i == 5)
                    {
                        mif = new MonsterInfo();
                        mif.Id = 4;
                    }
                    else
                    {
                        mif = GetRandomUnLockMonster();
                    }
                }
                else
                {
                    mif = GetRandomUnLockMonster();
                }
                mif.posIndex = i;
                moninfoList.Add(mif);
            }
		}

        // Boss-level entries are added configured-first, so without this sort the list would not
        // be in slot order.
        moninfoList.Sort((f1,f2)=>{
            return f1.posIndex.CompareTo(f2.posIndex);
        });
		return moninfoList;
	}
    /// <summary>
    /// 获取多个随机已解锁的怪物
    /// </summary>
    /// <param name="count"></param>
    /// <param name="canRepeat"></param>
    /// <returns></returns>
    public static List<MonsterInfo> GetRandomUnLockMonsters(int count,bool canRepeat=false)
    {
        // When count is at least the number of unlocked monsters, repeats are forced on because
        // there are not enough distinct entries. Example: 2 unlocked and count 3 gives three
        // independent draws from indices 0..1.
        List<MonsterInfo> mlist = new List<MonsterInfo>();
        List<int> tlist = AClientApis.GetUnlockMonsters();
        if (count >= tlist.Count)
        {
            canRepeat = true;
        }
        int[] indexArr;
        if (!canRepeat)
        {
            indexArr = ApiRandom.GetRandom(0, tlist.Count - 1, count, false);
        }
        else
        {
            indexArr = new int[count];
            for (int i = 0; i < count;i++)
            {
                // Integer Random.Range excludes its upper bound, so this draws indices 0..Count-1.
                indexArr[i] = UnityEngine.Random.Range(0, tlist.Count);
            }
        }

        for (int i = 0; i < indexArr.Length;i++)
        {
            int mid = tlist[indexArr[i]];
            MonsterInfo minfo = new MonsterInfo();
            // Stored ids above 100 are mapped down by 100 before use: 103 becomes Id 3, while 7
            // stays 7.
            minfo.Id = mid > 100 ? mid - 100 : mid;
            mlist.Add(minfo);
        }

        return mlist;
    }

    /// <summary>
    /// 获取随机怪物
    /// </summary>
    /// <returns></returns>
    public static MonsterInfo GetRandomUnLockMonster()
    {
        // Takes the first element of a one-item request, so it follows the same unlocked list and
        // id mapping as GetRandomUnLockMonsters.
        return GetRandomUnLockMonsters(1, false)[0];
    }

    /// <summary>
    /// 获取怪物最大生命值
    /// </summary>
    /// <param name="monsterModel"></param>
    /// <returns></returns>
    public static float GetMonsterMaxHp(MonsterModel monsterModel,int levelId)
    {
        LevelModel tempLevel = Excel_Base<Excel_Level>.Instance.GetLevelModelByID(levelId);

        // Max HP is the monster's hpParam scaled by the level's baseBlood: hpParam 1.5 on a level
        // with baseBlood 200 gives 300.
        return monsterModel.hpParam * tempLevel.baseBlood;
    }
	//创建角色
	public static HeroEntity CreateHero(int id)
	{
		// Up to chapter 7 any hero id may be created; after that the id must be in myHeroList.
		// Otherwise CurHeroId is reset to 1 and hero 1 is built, so the avatar's stored hero
		// always matches what was created.
		bool isOpenHero=false;
	
		if(AClientApis.GetCurChapter()<=7)
		{
            isOpenHero = true;
		}
        else
        {
            for (int i = 0; i < AGameClient.Instance.myAvatar.myHeroList.Count; i++)
            {
                if (AGameClient.Instance.myAvatar.myHeroList[i] == id)
                {
                    isOpenHero = true;
                    break;
                }
            }
        }
		HeroEntity he=null;
		if(isOpenHero)
		{
			he=Factory_Objs.CreateHeroById(id);
		}
		else
		{
			AGameClient.Instance.myAvatar.CurHeroId=1;
			he=Factory_Objs.CreateHeroById(1);
		}
		
		return he;
	}
	//创建怪物
	public static MonsterEntity CreateMonster(MonsterInfo monsterInfo)
	{
	
		// Builds the monster, then its blood-bar UI, then links them. monsterPoint must be set
		// before the slider's follow target and before any elite tag or skill effect, because all
		// of those parent to it or follow it. InitMonster runs last, after every field is filled.
		MonsterEntity me= Factory_Objs.CreateMosterByData(monsterInfo);
        GameObject blood = Factory_Objs.CreateBlood();
        Data_SceneObjs.Instance.AddObjToParty(blood, Party.UI);
        FollowSomeThing fst1 = blood.GetComponent<FollowSomeThing>();
        fst1.FollowerTar = me.gameObject;
        fst1.Offset = new Vector3(0f,-0.9f,0.8f);
        blood.transform.localScale = new Vector3(1f,1f,1f);

		// posIndex selects the slot in the name-sorted MonsterPoints array, so it must lie in
		// 0..Length-1.
		me.monsterPoint=MonsterPoints[monsterInfo.posIndex].transform;

        // The outer blood object follows the monster itself, while the bloodSlider child follows
        // the slot point with the same offset, so the slider keeps to the slot even if the monster
        // moves.
        FollowSomeThing fst2 = blood.transform.FindChild("bloodSlider").GetComponent<FollowSomeThing>();
        fst2.FollowerTar = me.monsterPoint.gameObject;
        fst2.Offset = fst1.Offset;

		me.monsterInfo=monsterInfo;
		me.bloodSliderObj=blood;
        me.talkObj = blood.transform.FindChild("NPCName").FindChild("Label_NPCTalk").gameObject;
        me.lbSkillName = blood.transform.FindChild("NPCName").FindChild("SkillName").GetComponent<UILabel>();
        me.levelTagObj = null;

        if (monsterInfo.IsElite)
        {
            GameObject tempObj = null;
            // On a boss level the elite in slot 0 gets the "SpinningFire" effect; any other elite
            // gets an effect named by its slot, for example "PosTag3" for slot 3.
            if (Level_Normal.Instance.levelModel.isBossLevel && monsterInfo.posIndex == 0)
            {
                tempObj = Factory_Objs.CreateEffect("SpinningFire", null);
            }
            else
            {
                tempObj = Factory_Objs.CreateEffect("PosTag" + monsterInfo.posIndex, null);
            }
            tempObj.transform.parent = me.monsterPoint;
            tempObj.transform.localPosition = new Vector3(0f, 0.1f, 0);
            tempObj.SetActive(true);
            me.levelTagObj = tempObj;
        }
        //出怪时已受到的技能
        if (monsterInfo.beDoSkillList.Count > 0)
        {
            // Only CreateProtect and HeroSpeedUp from beDoSkillList are replayed on spawn; other
            // skill ids in the list are not re-applied here.
            if (monsterInfo.beDoSkillList.Contains((int)ENUM_MonsteSkill.CreateProtect))
            {
                beDoSkill(me, (int)ENUM_MonsteSkill.CreateProtect);
            }
            if (monsterInfo.beDoSkillList.Contains((int)ENUM_MonsteSkill.HeroSpeedUp))
            {
                beDoSkill(me, (int)ENUM_MonsteSkill.HeroSpeedUp);
            }
        }
		me.InitMonster();
		return me;
	}

	public static void CreateFriend(MonsterInfo monsterInfo,GameObject lgBox)
	{
		// The factory builds a full monster, but its MonsterEntity component is destroyed and
		// FriendMonster is added to the same GameObject, so the model and party membership are
		// reused with friendly behaviour. Destroy on a component removes only that component, and
		// Unity defers it to the end of the frame.
		MonsterEntity me=  Factory_Objs.CreateMosterByData(monsterInfo);
		Transform meTran=me.transform;

		UnityEngine.Object.Destroy(me);
		Data_SceneObjs.Instance.AddObjToParty(meTran.gameObject,Party.Friend);
		FriendMonster fm=meTran.gameObject.AddComponent<FriendMonster>();
        fm.monsterInfo=monsterInfo;
        fm.laughBox = lgBox.GetComponent<LaughBoxCollider>();
        fm.StartAttack();
	}

    //清除所有怪物
    public static void ClearAllMonster(float delay=0f)
    {
        // Recycles only monsters still alive; dead ones are skipped. OnMonsterRecycle is invoked
        // by name after delay seconds, so renaming that method would silently stop the recycling.
        for (int i = 0; i < MonsterPoints.Length;i++)
        {
            if(MonsterPoints[i]==null)
            {
                continue;
            }
            MonsterEntity entity = MonsterPoints[i].GetComponentInChildren<MonsterEntity>();
            if (entity != null&&entity.curHP>0)
            {
                entity.Invoke("OnMonsterRecycle", delay);
            }
        }
    }
    //清除所有的宝箱怪
    public static void ClearALlBoxMonster()
    {
        // Same scan as ClearAllMonster but only for BoxMonster components and with no delay; slots
        // are not null-checked here.
        for (int i = 0; i < MonsterPoints.Length;i++)
        {
            BoxMonster bo = MonsterPoints[i].GetComponentInChildren<BoxMonster>();
            if (bo != null && bo.curHP > 0)
            {
                bo.Invoke("OnMonsterRecycle", 0f);
            }
        }
    }
    //获取宝箱怪数量
    public static int GetCurBoxMonsterCount()
    {
        // Counts living box monsters, one per slot, since GetComponentInChildren returns the first
        // match under each point.
        int boxCount = 0;
        for (int i = 0; i < MonsterPoints.Length;i++ )
        {

            BoxMonster bo = MonsterPoints[i].transform.GetComponentInChildren<BoxMonster>();
            if (bo != null && bo.curHP > 0)
            {
                boxCount++;
            }
        }
        return boxCount;
    }

    /// <summary>
    /// 创建抛射金币
    /// </summary>
    /// <param name="force"></param>
    public static GoldEntity CreateShootGold(Vector3 force)
    {
        // Two pooled "Coin_xuying" effects are parented to the coin at fixed local offsets, one
        // above and one below, and stored on the coin. The coin is tilted 80 degrees on X and made
        // non-kinematic before StartShoot so physics can apply initForce.
        GoldEntity gd=Factory_Objs.CreateShootGold();
        gd.initForce = force;
        //添加吸云特效
        //金币吸云
        GameObject xifei = ObjPools.GetOtherInstanceByName("Coin_xuying");
        xifei.SetActive(true);
        //创建
        GameObject xifei2 = ObjPools.GetOtherInstanceByName("Coin_xuying");
        xifei2.SetActive(true);
        xifei.transform.parent = gd.transform;
        xifei2.transform.parent = gd.transform;
        xifei.transform.localPosition = new Vector3(0, 0.271f, -0.1f);
        xifei.transform.localRotation =Quaternion.Euler(Vector3.zero);

        xifei2.transform.localPosition = new Vector3(0, -0.066f, 0.16f);
        xifei2.transform.localRotation =Quaternion.Euler(Vector3.zero);

        gd.xuying1 = xifei;
        gd.xuying2 = xifei2;

		gd.transform.localRotation =Quaternion.Euler(new Vector3(80,0,0));
		gd.SetKinematic(false);
		gd.StartShoot();
		return gd;
	}

    public static GoldEntity CreateShootSmallGold(Vector3 force)
    {
        // Same launch as CreateShootGold at half scale and without the two trail effects.
        GoldEntity gd = Factory_Objs.CreateShootGold();
        gd.initForce = force;

        gd.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        gd.transform.localRotation = Quaternion.Euler(new Vector3(80, 0, 0));
        gd.SetKinematic(false);
        gd.StartShoot();
        return gd;
    }

    /// <summary>
    /// 创建杂物
    /// </summary>
    /// <param name="thingInfo"></param>
    public static void CreateThing(ThingInfo thingInfo, bool animation = false)
    {
        //金币还比较特殊
        if (thingInfo.Id == 100)
        {
            // Id 100 is handled as gold through CreateThingGold; any other Id is cast straight to
            // ENUM_BoxType, so ThingInfo ids must match that enum's values.
            Transform tran = Factory_Objs.CreateThingGold().transform;
            tran.localPosition = thingInfo.position;
            tran.localEulerAngles = thingInfo.angles;
            tran.localScale = thingInfo.scalss;
            tran.GetComponent<Rigidbody>().isKinematic = false;
            if (animation)
            {
                // GoldSound with isDrop is added only when animation is requested.
                tran.gameObject.AddComponent<GoldSound>().isDrop = true;
            }
        }
        else
        {
            ENUM_BoxType type = (ENUM_BoxType)thingInfo.Id;
            Transform tran = Factory_Objs.CreateRewardBox(type, SourceType.Default).transform;
            tran.localPosition = thingInfo.position;
            tran.localEulerAngles = thingInfo.angles;
            tran.localScale = thingInfo.scalss;
            tran.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

	public static GameObject CreateHero(string pName)
	{
		// Instantiates a copy of the loaded hero resource and parents it under Data_SceneObjs,
		// leaving the resource itself untouched.
		GameObject heroObj=ResourcesFactory.Instance.GetHeroResources(pName);
		heroObj=GameObject.Instantiate(heroObj);
		heroObj.transform.parent=Data_SceneObjs.Instance.transform;
		return heroObj;
	}

	//获取场上存活怪物
	public static List<MonsterEntity> GetAllLifeMonster()
	{
		// One entry at most per slot, in slot order, and only with curHP above zero. The storm,
		// fireball, treat, protege and protect skills all start from this list.
		List<MonsterEntity> entList=new List<MonsterEntity>();
		for (int i = 0; i < MonsterPoints.Length; i++) 
		{
			MonsterEntity te=MonsterPoints[i].transform.GetComponentInChildren<MonsterEntity>();
			if(te!=null&&te.curHP>0)
			{
				entList.Add(te);
			}
		}
		return entList;
	}

	public static MonsterEntity GetBossMonster()
	{
		// The boss is whichever living monster has posIndex 0; returns null when slot 0 is empty
		// or dead.
		MonsterEntity te=null;
		for (int i = 0; i < MonsterPoints.Length; i++) 
		{
		  MonsterEntity cur=MonsterPoints[i].transform.GetComponentInChildren<MonsterEntity>();
          if (cur != null && cur.monsterInfo.posIndex == 0 && cur.curHP > 0)
			{
				te=cur;
				break;
			}
		}
		return te;
	}


    public static List<ThingInfo> CreateThingInfoFromPoint(Vector3 p, int randomCount)
    {
        List<ThingInfo> thingInfoList = new List<ThingInfo>();
        for (int i = 0; i < randomCount; i++)
        {
            ThingInfo tf = new ThingInfo();
            tf.Id = 100;
            // Integer Random.Range yields 0..257, 0..199 and 0..99, which after dividing by 100
            // and a random sign give offsets of up to ±2.57 in x, ±1.99 in z and ±0.99 in y.
            // Example: pointX 150 with sign -1 puts the coin 1.5 units left of p.
            float pointX = UnityEngine.Random.Range(0, 258);
            float pointZ = UnityEngine.Random.Range(0, 200);
            float pointY = UnityEngine.Random.Range(0, 100);
            int posXValue = UnityEngine.Random.Range(0, 2) == 0 ? 1 : -1;
            int posZValue = UnityEngine.Random.Range(0, 2) == 0 ? 1 : -1;
            int posYValue = UnityEngine.Random.Range(0, 2) == 0 ? 1 : -1;
            tf.position = new Vector3(p.x + (pointX * posXValue / 100), p.y + (pointY * posYValue / 100), p.z + (pointZ * posZValue / 100));
            tf.scalss = CoinScole;
            // Each axis gets a whole-degree angle from 0 to 359.
            tf.angles = new Vector3(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360));
            thingInfoList.Add(tf);
        }
        return thingInfoList;
    }
	//要前往关卡坚持一些事情
	public static void CheckSomeThingBeforeGoLevel()
	{
		//闪动月亮，防止出错呢
		EclipseLogic el= GameObject.FindGameObjectWithTag("Moon").GetComponent<EclipseLogic>();
		// SkyWhite is called only when the Moon object carries an EclipseLogic.
		if(el!=null)
		{
			el.SkyWhite();
		}

	}
    public static float[] GetFloatArrFromStr(string str)
    {
        // Splits on '|' and parses each piece, passing -1 as the fallback value: "1.5|x|3" yields
        // {1.5, -1, 3}. An empty string still yields one element, because Split returns a single
        // empty piece.
        string[] strArr = GetStringArrFromStr(str);
        float[] fArr = new float[strArr.Length];
        for (int i = 0; i < fArr.Length; i++)
        {
            fArr[i] = typeParser.floatParse(strArr[i],-1);
        }
        return fArr;
    }
    public static bool[] GetBoolArrFromStr(string str)
    {
        string[] strArr = GetStringArrFromStr(str);
        bool[] bArr = new bool[strArr.Length];
        for (int i = 0; i < bArr.Length; i++)
        {
            // Only a piece that parses to exactly 1 is true; "0", "2" and unparsable text are all
            // false.
            bArr[i] = typeParser.intParse(strArr[i], -1) == 1 ? true : false;
        }
        return bArr;
    }
    public static string[] GetStringArrFromStr(string str)
    {
        return str.Split(new char[] { '|' });
    }
    public static int[] GetIntArrFromStr(string str)
    {
        // Same split as GetStringArrFromStr, parsed to ints with -1 as the fallback: "4|a|7" gives
        // {4, -1, 7}.
        string[] strArr = str.Split(new char[] { '|' });
        int[] intArr = new int[strArr.Length];
        for (int i = 0; i < intArr.Length;i++ )
        {
            intArr[i] = typeParser.intParse(strArr[i],-1);
        }
        return intArr;
    }
    /// <summary>
    /// 此方法是为了使按钮音效正常，须改两个地方
    /// </summary>
    /// <returns></returns>
    public static string GetInstanceEndName()
    {
        // Unity appends this suffix to the names of instantiated objects; CreatePickUpMonster
        // strips it so the instance carries the resource's plain name.
        return "(Clone)";
    }

	//技能使用
	public static void Skill_PushBoxLong()
	{
		CreateItemTip(Localization.Get("AddPushBoxLong"));
        // Each call adds one to longNum on the bench found by the "PushBox" tag.
        PushingBenchLogic pbl= GameObject.FindGameObjectWithTag("PushBox").GetComponent<PushingBenchLogic>();
        pbl.longNum ++;
        AudioManager.Instance.PlayAudio("Music/DaTui", AudioType.SOUND, null, false, 1f, false);
	}

	//震动
	public static void Skill_Vibrate(int num=1)
	{
		// Adds num vibrations to the bridge collider, shows the tip, plays the sound and shakes
		// the camera by (0.3, 0.1, 0.3) over 0.6 seconds.
		BottomCollider.VibNumAdd(num);
		CreateItemTip(Localization.Get("AddVibrate"));
        AudioManager.Instance.PlayAudio("Music/ZhenDong", AudioType.SOUND, null, false, 1f, false);
        ShakeCamera(0.3f, 0.1f, 0.3f, 0.6f);
	}
    //金币箱子的震动
    public static void Skill_CoinVibrate()
    {
        // A VibrateCoin box is dropped at (0, 9, -4.5) through CreateRewardBox, so it gets the
        // usual rotation and smoke, and CoinVibrate is added to it.
        GameObject rewardObj = CreateRewardBox(ENUM_BoxType.VibrateCoin, new Vector3(0f,9f,-4.5f));
        rewardObj.gameObject.AddComponent<CoinVibrate>();
        CreateItemTip(Localization.Get("VibrateCoin"));
        AudioManager.Instance.PlayAudio("Music/big_coin", AudioType.SOUND, null, false, 1f, false);
    }
	//石墙
	public static void Skill_RoseWall(float delayTime=14.0f)
	{
        // delayTime, 14 seconds by default, is handed to the wall's StarRoseWall.
        Wall.GetComponent<WallLogic>().StarRoseWall(delayTime);
		CreateItemTip(Localization.Get("AddWall"));
        AudioManager.Instance.PlayAudio("Music/weiQiang", AudioType.SOUND, null, false, 1f, false);
	}

    //创建吸铁石动物
    public static GameObject CreatePickUpMonster()
    {

        // The dragon resource is instantiated, renamed without "(Clone)", placed at (0, 5, -5)
        // turned 182 degrees, and given PickUpMonster while its MonsterEntity is destroyed. The
        // talk label is a separate UI-party object that follows the dragon 1.5 units above it.
        GameObject go = ResourcesFactory.Instance.GetMonsterResources("Monster_dragon");
        go = GameObject.Instantiate(go) as GameObject;
        go.name = go.name.Replace(GetInstanceEndName(),string.Empty);
        go.transform.localRotation = Quaternion.Euler(new Vector3(0f, 182f, 0f));
        go.transform.localPosition = new Vector3(0f, 5f, -5f);
        PickUpMonster pm = go.AddComponent<PickUpMonster>();
        UnityEngine.Object.Destroy(pm.GetComponent<MonsterEntity>());
        //添加杂音文本
        pm.talkObj = UnityEngine.Object.Instantiate(ResourcesFactory.Instance.GetOtherReources("Label_NPCTalk")) as GameObject;
        Data_SceneObjs.Instance.AddObjToParty(pm.talkObj ,Party.UI);
        FollowSomeThing fs = pm.talkObj.GetComponent<FollowSomeThing>();
        fs.FollowerTar = pm.gameObject;
        fs.mOffset = new Vector3(0f, 1.5f, 0f);
        return go;
    }

    public static void Skill_PickUpMonster()
    {
        CreateItemTip(Localization.Get("AddPick"));
        GameObject go= CreatePickUpMonster();
        // The "flydown" animator state is played on every pick-up created through this skill.
        go.GetComponent<Animator>().Play("flydown");
        AudioManager.Instance.PlayAudio("Music/pickup", AudioType.SOUND,null,false,1f,false);
    }

    //震动摄像机
    public static void ShakeCamera(float x, float y, float z, float time)
    { 
        // With no main camera the shake is skipped; otherwise iTween shakes the camera's position
        // by the given amounts for time seconds.
        if(null!=Camera.main)
        {
            GameObject go=Camera.main.gameObject;
            iTween.ShakePosition(go, new Vector3(x,y,z),time);
        }
    }


    public static void DoSkillStormLightHit(int hitNum=1)
    {
        // Targets every living monster when hitNum covers them all. Otherwise, on a boss level
        // with a living boss, only the boss is hit whatever hitNum is; in all other cases hitNum
        // monsters are picked at random.
        List<MonsterEntity> tempEntities = GetAllLifeMonster();
        //获取将要被攻击的物体

        List<MonsterEntity> willHitList = null;

        if (hitNum >= tempEntities.Count)
        {
            willHitList = tempEntities;
        }
        else if (AClientApis.isBossLevel())
        {
            //如果是boss关卡，先攻击boss
            MonsterEntity bossEntity = GetBossMonster();
            if (bossEntity != null)
            {
                willHitList = new List<MonsterEntity>();
                willHitList.Add(GetBossMonster());
            }
            else
            {
                willHitList = ApiRandom.GetRandomListFromList<MonsterEntity>(tempEntities, hitNum, false);
            }
        }
        else
        {
            willHitList = ApiRandom.GetRandomListFromList<MonsterEntity>(tempEntities, hitNum, false);
        }

        for (int i = 0; i < willHitList.Count; i++)
        {
            MonsterEntity monsterEntity = willHitList[i];
            GameObject effect = Factory_Objs.CreateEffect("fx_lightning",null);
            effect.transform.parent = monsterEntity.monsterPoint;
            effect.transform.localPosition = new Vector3(0, 0f, 0.5f);
            effect.SetActive(true);
            // The lightning effect is placed on every target's point, but damage starts only for a
            // monster that is non-null and still alive, with no delay.
            if (monsterEntity != null && monsterEntity.curHP > 0)
            {
                monsterEntity.StartCoroutine(monsterEntity.AttackedByEffct(0f, Localization.Get("attackByStormLight"), null));
            }
        }

        // The last argument grows with the number of targets: 3 targets give 3/5 = 0.6.
        AudioManager.Instance.PlayAudio("Music/shandian",AudioType.SOUND,null,true,(float)willHitList.Count/5);
    }
    

    public static void DoSkillModuleHit(int hitNum=1)
    {
        // Same target choice as DoSkillStormLightHit; only the effect and timing differ.
        List<MonsterEntity> tempEntities = GetAllLifeMonster();
        //获取将要被攻击的物体
        
        List<MonsterEntity> willHitList = null;

        if (hitNum >= tempEntities.Count)
        {
            willHitList = tempEntities;
        }
        else if (AClientApis.isBossLevel())
        {
            //如果是boss关卡，先攻击boss
            MonsterEntity bossEntity = GetBossMonster();
            if (bossEntity != null)
            {
                willHitList = new List<MonsterEntity>();
                willHitList.Add(GetBossMonster());
            }
            else
            {
                willHitList = ApiRandom.GetRandomListFromList<MonsterEntity>(tempEntities, hitNum, false);
            }
        }
        else
        {
            willHitList = ApiRandom.GetRandomListFromList<MonsterEntity>(tempEntities,hitNum,false);
        }

        for (int i = 0; i < willHitList.Count;i++ )
        {
            MonsterEntity monsterEntity = willHitList[i];
            if (monsterEntity != null && monsterEntity.curHP > 0)
            {
                Transform monsterTran = monsterEntity.monsterPoint;
                // The fireball starts at ModuleHitPoint, is set to expire after 3 seconds and
                // travels to the target's slot point. Damage is started with a 1-second delay so
                // it lands after the flight.
                GameObject effect = Factory_Objs.CreateEffect("FireHitold",null);
                effect.transform.rotation = Quaternion.identity;
                effect.transform.position = ModuleHitPoint.transform.position;
                effect.SetActive(true);
                effect.GetComponent<EffectPlayer>().ResetDestroyTime(3f);
                FireHit fh = effect.GetComponent<FireHit>();
                fh.PlayToTarget(monsterTran.gameObject);

                monsterEntity.StartCoroutine(monsterEntity.AttackedByEffct(1f, Localization.Get("attackByModule"), null));
            }
        }

        // Base 0.5 plus the count over 7: 7 targets give 1.5.
        AudioManager.Instance.PlayAudio("Music/huoqiu", AudioType.SOUND,null,true,0.5f+((float)willHitList.Count / 7));
    }

    public static MapBuffInfo CreateNewMapBuffBySkillID(ENUM_MonsteSkill skillID)
    {
        // Rain and Snow last 60 seconds; any other skill id keeps lastTime at MapBuffInfo's
        // default.
        MapBuffInfo mb = new MapBuffInfo();
        mb.buffID = (int)skillID;
        switch (skillID)
        {
            case ENUM_MonsteSkill.Rain:
                mb.lastTime = 60f;
                break;
            case ENUM_MonsteSkill.Snow:
                mb.lastTime = 60f;
                break;
        }
        return mb;
    }

    public static void DoChangeWeather(MapBuffInfo mb)
    {
        // Every weather child is switched off and its MySoundPlay clips are stopped before
        // anything new starts, so passing null simply clears the weather.
        Transform tra = WeatherContainer.transform;
        int length = tra.childCount;
        for (int i = 0; i < length;i ++ )
        {
            tra.GetChild(i).gameObject.SetActive(false);
            MySoundPlay[] mSounds = tra.GetChild(i).GetComponents<MySoundPlay>();
            for (int k = 0; k < mSounds.Length; k++)
            {
                if (mSounds[k].audioClip != null)
                {
                    AudioManager.Instance.StopEffect(mSounds[k].audioClip);
                }
            }
        }
        if (mb == null)
        {
            return;
        }
        // A buff whose time has run out is cleared through AClientApis instead of being shown.
        if (mb.lastTime <= 0)
        {
            AClientApis.ClearMapBuff(mb.buffID);
            return;
        }
        // Rain and Snow switch on their named child ("FX_Rain" or "snow") after handing it the
        // buff so the weather script can read its remaining time; other buff ids leave all weather
        // off.
        switch (mb.buffID)
        {
            case (int)ENUM_MonsteSkill.Rain:
                GameObject rainGo = tra.FindChild("FX_Rain").gameObject;
                RainWeather rw = rainGo.GetComponent<RainWeather>();
                rw.mapBuffInfo = mb;
                rainGo.SetActive(true);
                break;

            case (int)ENUM_MonsteSkill.Snow:
                GameObject snowGo = tra.FindChild("snow").gameObject;
                SnowWeather sw = snowGo.GetComponent<SnowWeather>();
                sw.mapBuffInfo = mb;
                snowGo.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 怪物技能初始化
    /// </summary>
    /// <param name="skillId"></param>
    public static void MonsterInit(int skillId, GameObject go)
    {
        // Attaches the one skill component matching skillId; unmatched ids and a null GameObject
        // add nothing.
        if (go == null)
        {
            return;
        }
        switch ((ENUM_MonsteSkill)skillId)
        {
            case ENUM_MonsteSkill.Eclipse:
                go.AddComponent<Skill_Eclipse>();
                break;
            case ENUM_MonsteSkill.RedSky:
                go.AddComponent<Skill_RedSky>();
                break;
            case ENUM_MonsteSkill.Rain:
                go.AddComponent<Skill_Rain>();
                break;
            case ENUM_MonsteSkill.Treat:
                go.AddComponent<Skill_Treat>();
                break;
            case ENUM_MonsteSkill.Snow:
                go.AddComponent<Skill_Snow>();
                break;
            case ENUM_MonsteSkill.Protege:
                go.AddComponent<Skill_Protege>();
                break;
            case ENUM_MonsteSkill.CoinSmall:
                go.AddComponent<Skill_CoinSmall>();
                break;
            case ENUM_MonsteSkill.CreateProtect:
                go.AddComponent<Skill_CreateProtect>();
                break;
            case ENUM_MonsteSkill.MonsterSmall:
                go.AddComponent<Skill_MonsterSmall>();
                break;
            case ENUM_MonsteSkill.HeroSpeedUp:
                go.AddComponent<Skill_HeroSpeedUp>();
                break;
            case ENUM_MonsteSkill.HeroDizzy:
                go.AddComponent<Skill_HeroDizzy>();
                break;
            case ENUM_MonsteSkill.MonsterBig:
                go.AddComponent<Skill_Big>();
                break;
            case ENUM_MonsteSkill.MonsterJump:
                go.AddComponent<Skill_MonsterJump>();
                break;
        }
    }

    /// <summary>
    /// 怪物、英雄表演动作
    /// </summary>
    /// <param name="bb"></param>
    public static void beDoSkill(Bodybase bb, int skillID)
    {
        // Applies the visible side of a skill and then starts the body's own beDoSkill coroutine
        // with the effect and duration (-1 when the skill has no timed effect). Inactive bodies
        // are skipped entirely.
        if (bb == null||!bb.gameObject.activeSelf)
            return;

        GameObject effObj = null;
        float delayTime = -1;
        
        switch ((ENUM_MonsteSkill)skillID)
        {
            case ENUM_MonsteSkill.CreateProtect:
                // The "hd" shield sits 1.2 units above the monster's slot point and is set to
                // expire after 8 seconds, which is also the duration handed to the coroutine.
                effObj = Factory_Objs.CreateEffect("hd",null);
                effObj.transform.parent = ((MonsterEntity)bb).monsterPoint;
                effObj.transform.localPosition = new Vector3(0f,1.2f,0f);
                effObj.SetActive(true);
                EffectPlayer ep = effObj.GetComponent<EffectPlayer>();
                delayTime = 8.0f;
                ep.ResetDestroyTime(delayTime);
                break;
            // MonsterSmall and MonsterBig cast bb to MonsterEntity, so these skills must only be
            // applied to monsters.
            case ENUM_MonsteSkill.MonsterSmall:
                ((MonsterEntity)bb).MonsterScaleLogic(0.7f,false);
                break;
            // MonsterBig scales to 1.3 and adds the avatar's Atk to both max and current HP.
            // Example: Atk 50 on 200/300 HP gives 250/350.
            case ENUM_MonsteSkill.MonsterBig:
                ((MonsterEntity)bb).MonsterScaleLogic(1.3f,false);
                ((MonsterEntity)bb).maxHP += AGameClient.Instance.myAvatar.Atk * 1.0f;
                ((MonsterEntity)bb).curHP += AGameClient.Instance.myAvatar.Atk * 1.0f;
                break;
        }

        bb.StartCoroutine(bb.beDoSkill(effObj, skillID, delayTime));
    }

    /// <summary>
    /// 清楚怪物受到的技能
    /// </summary>
    /// <param name="bb"></param>
    /// <param name="skillID"></param>
    public static void RemoveBeDoSkill(Bodybase bb, int skillID)
    {
        // Undoes what beDoSkill applied and then drops skillID from the monster's beDoSkillList.
        // bb is cast to MonsterEntity for every skill id, so only monsters may be passed.
        if (bb == null)
            return;
        switch ((ENUM_MonsteSkill)skillID)
        {
            case ENUM_MonsteSkill.CreateProtect:
                break;
            // Scale returns to 1 through MonsterScaleLogic with the extra arguments 3 and 0.
            case ENUM_MonsteSkill.MonsterSmall:
                ((MonsterEntity)bb).MonsterScaleLogic(1f, true, 3f, 0f);
                break;
            // Subtracts the same Atk that MonsterBig added and keeps both HP values at least 1.
            // Example: 350 max and 40 current with Atk 50 give 300 max and 1 current.
            case ENUM_MonsteSkill.MonsterBig:
                ((MonsterEntity)bb).MonsterScaleLogic(1f, true, 3f, 0f);
                ((MonsterEntity)bb).maxHP -= AGameClient.Instance.myAvatar.Atk * 1.0f;
                if (((MonsterEntity)bb).maxHP <= 0)
                {
                    ((MonsterEntity)bb).maxHP = 1;
                }
                ((MonsterEntity)bb).curHP -= AGameClient.Instance.myAvatar.Atk * 1.0f;
                if (((MonsterEntity)bb).curHP <= 0)
                {
                    ((MonsterEntity)bb).curHP = 1;
                }
                break;
        }
        //先移除
        if(((MonsterEntity)bb).monsterInfo.beDoSkillList.Contains(skillID))
        {
            ((MonsterEntity)bb).monsterInfo.beDoSkillList.Remove(skillID);
        }
    }

    /// <summary>
    /// 月食
    /// </summary>
    public static void SkillEclipse()
    {
        // Adds EclipseLogic to the Moon only when it has none, so repeated casts do not stack.
        GameObject go = GameObject.FindGameObjectWithTag("Moon");
        if (go.GetComponent<EclipseLogic>() != null)
        {
            return;
        }
        else
        {
            go.AddComponent<EclipseLogic>();
        }
    }
    /// <summary>
    /// 血月
    /// </summary>
    public static void Skill_RedSky()
    {
        // Delegates to the Moon's DayAndNightLogic.
        GameObject go = GameObject.FindGameObjectWithTag("Moon");
        go.GetComponent<DayAndNightLogic>().RedSkyLogic();
    }
    /// <summary>
    /// 治疗
    /// </summary>
    public static void SkillTreat(Skill_Treat self)
    {
        // Heals the most damaged allies first: the caster is removed, the rest are sorted by
        // curHP/maxHP ascending, and one laser is made per SkillLevel() count for the lowest
        // ratios.
        List<MonsterEntity> tempList = new List<MonsterEntity>();
        tempList = GetAllLifeMonster();
        tempList.Remove(self.ME);     //除掉施法者
        if (tempList == null)
            return;
        MonsterEntity tempEntity = null;

        // Bubble sort on HP ratio, lowest first: 50/100 = 0.5 ends before 80/100 = 0.8.
        for (int a = tempList.Count; a > 0; a--)
        {
            for (int j = 0; j < a - 1; j++)
            {
                if (tempList[j].curHP / tempList[j].maxHP > tempList[j + 1].curHP / tempList[j + 1].maxHP)
                {
                    tempEntity = tempList[j];
                    tempList[j] = tempList[j + 1];
                    tempList[j + 1] = tempEntity;
                }
            }
        }

        int tempCount = SkillLevel();
        for (int i = 0; i < tempCount; i++)
        {
            GameObject goLaster = Factory_Objs.CreateEffect("HpLaster", null);
            goLaster.transform.parent = self.ME.monsterPoint;
            // The laser height scales with the caster's X scale, so a 1.3-scaled caster gets
            // 0.975.
            goLaster.transform.localPosition = new Vector3(0f, 0.75f * self.transform.localScale.x, 0f);
            goLaster.SetActive(true);
            LasterLogic hplaster = goLaster.AddComponent<LasterLogic>();
            // When there are fewer targets than lasers, the spare laser is destroyed straight
            // away.
            if (tempList.Count > i)
            {
                hplaster.LasterInit(self.ME, tempList[i]);
            }
            else
            {
                UnityEngine.Object.Destroy(goLaster);
            }
        }
    }
    /// <summary>
    /// 塔顶
    /// </summary>
    public static List<ProtegeLasterLogic> SkillProtege(Skill_Protege self)
    {
        // Links the caster to up to two neighbouring allies, excluding other Protege casters.
        // Candidates are sorted by HP ratio with the healthiest first, each chosen one gets a
        // ProtegeLaster and the Protege skill, and a shield appears on the caster if any link was
        // made. The returned list lets the caller manage the lasers.
        List<MonsterEntity> tempList = new List<MonsterEntity>();
        List<ProtegeLasterLogic> plList = new List<ProtegeLasterLogic>();
        tempList = GetAllLifeMonster();
        tempList.Remove(self.ME);     //除掉施法者
        if (tempList == null)
            return plList;

        MonsterEntity tempEntity = null;
        // Descending bubble sort: a 0.9 ratio is placed before 0.4.
        for (int a = tempList.Count; a > 0; a--)
        {
            for (int j = 0; j < a - 1; j++)
            {
                if (tempList[j].curHP / tempList[j].maxHP < tempList[j + 1].curHP / tempList[j + 1].maxHP)
                {
                    tempEntity = tempList[j];
                    tempList[j] = tempList[j + 1];
                    tempList[j + 1] = tempEntity;
                }
            }
        }
        int tempCount = SkillLevel();
        List<MonsterEntity> tempToList = new List<MonsterEntity>();
        int count = tempList.Count;//怪物个数
        // Neighbours wrap around the seven slots: slot 0 has neighbours 6 and 1, slot 6 has 5 and
        // 0, slot 3 has 2 and 4.
        int leftnum = self.ME.monsterInfo.posIndex - 1 < 0 ? 6 : self.ME.monsterInfo.posIndex - 1;
        int rightnum = self.ME.monsterInfo.posIndex + 1 > 6 ? 0 : self.ME.monsterInfo.posIndex + 1;

        for (int i = 0; i < count; i++)
        {
            if (tempList[i].monsterInfo.posIndex == leftnum || tempList[i].monsterInfo.posIndex == rightnum)
            { 
                //不可为教练
                if (tempList[i].monsterInfo.SkillId != (int)ENUM_MonsteSkill.Protege)
                {
                    tempToList.Add(tempList[i]);
                }
            }
            // With at most two neighbours the scan stops once both are found.
            if (tempToList.Count >= 2) break;
        }
        for (int i = 0; i < tempToList.Count; i++)
        {
            GameObject goLaster = Factory_Objs.CreateEffect("ProtegeLaster", null);
            goLaster.transform.parent = self.ME.monsterPoint;
            goLaster.transform.localPosition = new Vector3(0f, 0.75f, 0f) * self.transform.localScale.x;
            goLaster.SetActive(true);
            ProtegeLasterLogic hplaster = goLaster.AddComponent<ProtegeLasterLogic>();
            hplaster.LasterInit(self.ME, tempToList[i], 0);
            plList.Add(hplaster);
            // The protected neighbour goes through beDoSkill with Protege, which has no case
            // there, so only the coroutine runs.
            beDoSkill(tempToList[i], (int)ENUM_MonsteSkill.Protege);
        }
        if (plList.Count > 0)
        {
            GameObject goEff = Factory_Objs.CreateEffect("hd",null);
            goEff.transform.parent = self.ME.monsterPoint;
            goEff.transform.localPosition = new Vector3(0f, 1.25f, 0f);
            goEff.SetActive(true);
        }
        return plList;
    }

    /// <summary>
    /// 小金币
    /// </summary>
    /// <param name="me"></param>
    public static void SkillCoinSmall(MonsterEntity me)
    {
        // Does nothing without a hero or when the hero already carries CoinSmallLogic, so only one
        // coin-shrink can be in flight against the hero at a time.
        if (HeroEntity.Instance == null)
        {
            return;
        }
        if (HeroEntity.Instance.GetComponent<CoinSmallLogic>() != null)
        {
            return;
        }
        GameObject flyButtle = Factory_Objs.CreateEffect("flybullet",null);
        flyButtle.transform.position = me.transform.position;
        flyButtle.SetActive(true);
        FlyButtle fb=flyButtle.AddComponent<FlyButtle>();
        // The bullet flies from the monster to ShootGoldModel; the first argument 2 selects this
        // skill's variant, compared with 0 for speed-up and 1 for dizzy.
        fb.InitParams(2,me.transform,ShootGoldModel.transform,8.0f);
    }

    /// <summary>
    /// 给其他怪建造保护光柱
    /// </summary>
    /// <param name="me"></param>
    public static void SkillCreateProtect(MonsterEntity me)
    {

        // Builds a target list without the caster and without other CreateProtect monsters, then
        // links min(SkillLevel(), remaining) random targets with mode-1 ProtegeLasters. With no
        // target the caster says the NOProtectObj line for 3 seconds instead.
        List<MonsterEntity> tempList = new List<MonsterEntity>();
        tempList = GetAllLifeMonster();
        if (tempList.Contains(me))
        {
            tempList.Remove(me);
        }
        for (int i = 0; i < tempList.Count;i++ )
        {
            if (tempList[i] == me)
            {
                tempList.Remove(me);     //除掉施法者
            }
            if (tempList[i].monsterInfo.SkillId == (int)ENUM_MonsteSkill.CreateProtect)
            {
                tempList.RemoveAt(i);
                i--;
            }
        }

        int tempCount = SkillLevel();
        // Example: SkillLevel 1 with four candidates gives randomCount 1; with zero candidates it
        // gives 0.
        int randomCount = tempCount > tempList.Count ? tempList.Count : tempCount;
        if (randomCount == 0)
        {
            me.Speak(Localization.Get("NOProtectObj"), 3.0f);
        }
        else
        {
            // Indices are requested from 0..Count-1, matching positions in tempList.
            int[] randomData = ApiRandom.GetRandom(0, tempList.Count - 1, randomCount, false);
            for (int i = 0; i < randomData.Length; i++)
            {
                GameObject goLaster = Factory_Objs.CreateEffect("ProtegeLaster",null);
                goLaster.transform.parent = me.monsterPoint;
                goLaster.transform.localPosition = new Vector3(0f, 1.25f, 0f);
                goLaster.SetActive(true);
                ProtegeLasterLogic hplaster = goLaster.AddComponent<ProtegeLasterLogic>();
                hplaster.LasterInit(me, tempList[randomData[i]], 1);
            }
        }
    }

    /// <summary>
    /// 加速
    /// </summary>
    /// <param name="me"></param>
    public static void SkillHeroSpeedUp(MonsterEntity me)
    {
        // isSuperSpeed is set at cast time, before the bullet reaches the hero.
        ShootGoldModel.GetComponent<ShootGoldAnimation>().isSuperSpeed = true;
        GameObject flyButtle = Factory_Objs.CreateEffect("flybullet",null);
        flyButtle.transform.position = me.transform.position;
        flyButtle.SetActive(true);
        FlyButtle fb = flyButtle.AddComponent<FlyButtle>();
        fb.InitParams(0, me.transform, ShootGoldModel.transform, 8.0f);
    }

    /// <summary>
    /// 眩晕
    /// </summary>
    /// <param name="me"></param>
    public static void SkillHeroDizzy(MonsterEntity me)
    {
        // Same flying bullet as SkillHeroSpeedUp with variant 1 and no immediate flag.
        GameObject flyButtle = Factory_Objs.CreateEffect("flybullet",null);
        flyButtle.transform.position = me.transform.position;
        flyButtle.SetActive(true);
        FlyButtle fb = flyButtle.AddComponent<FlyButtle>();
        fb.InitParams(1, me.transform, ShootGoldModel.transform, 8.0f);
    }

    /// <summary>
    /// 怪物跳动
    /// </summary>
    /// <param name="me"></param>
    public static void SkillMonsterJump(MonsterEntity me)
    {
        // Any existing MonsterJumpLogic is destroyed before a new one is added, so a recast
        // restarts the jump. Unity defers the Destroy to the end of the frame, so both components
        // exist briefly.
        MonsterJumpLogic mj = me.GetComponent<MonsterJumpLogic>();
        if (mj != null)
        {
            GameObject.Destroy(mj);            //先移除
        }
        MonsterJumpLogic tempmj = me.gameObject.AddComponent<MonsterJumpLogic>();
        tempmj.me = me;
    }

    /// <summary>
    /// 技能等级
    /// </summary>
    /// <returns></returns>
    public static int SkillLevel()
    {
        // Every branch, including the fall-through, returns 1, so SkillTreat and
        // SkillCreateProtect work on one target at any avatar level.
        int level = AGameClient.Instance.myAvatar.Level;
        if (level <= 20)
        {
            return 1;
        }
        else if (level <= 30)
        {
            return 1;
        }
        else if (level <= 50)
        {
            return 1;
        }
        else if (level <= 70)
        {
            return 1;
        }
        else if (level <= 80)
        {
            return 1;
        }
        if (level >= 90)
        {
            return 1;
        }
        return 1;
    }

    /// <summary>
    /// 获取技能怪物
    /// </summary>
    public static List<MonsterEntity> GetMonsterBySkillId(int SkillId)
    {
        // Filters GetAllLifeMonster, so only living monsters with that SkillId are returned, in
        // slot order.
        List<MonsterEntity> menList = new List<MonsterEntity>();
        List<MonsterEntity> tempmenList = new List<MonsterEntity>();
        menList = GetAllLifeMonster();
        for (int i = 0; i < menList.Count; i++)
        {
            if (menList[i].monsterInfo.SkillId == SkillId)
            {
                tempmenList.Add(menList[i]);
            }
        }
        return tempmenList;
    }

	//获取宝箱的名称
	public static string GetBoxRewardNameByType(ENUM_BoxType type)
	{
		// Maps a box type to its name string; any type not listed, such as Coin20, falls through
		// to "None".
		switch(type)
		{
		case ENUM_BoxType.Coin1:
			return "BoxCoin1";
		case ENUM_BoxType.Coin2:
			return "BoxCoin2";
		case ENUM_BoxType.Coin3:
			return "BoxCoin3";
		case ENUM_BoxType.Coin4:
			return "BoxCoin4";
        case ENUM_BoxType.Coin5:
            return "BoxCoin5";
        case ENUM_BoxType.Coin6:
            return "BoxCoin6";
        case ENUM_BoxType.Coin8:
            return "BoxCoin8";
        case ENUM_BoxType.Coin10:
            return "BoxCoin10";
        case ENUM_BoxType.Coin20:
             return "BoxCoin20";
        case ENUM_BoxType.Coin40:
             return "BoxCoin40";
		case ENUM_BoxType.Diamond:
			return "BoxCoinDiamond";
		case ENUM_BoxType.PickUp:
			return "BoxCoinPickUp";
		case ENUM_BoxType.Push:
			return "BoxCoinPush";
		case ENUM_BoxType.Rain:
			return "BoxCoinRain";
		case ENUM_BoxType.Snow:
			return "BoxCoinSnow";
		case ENUM_BoxType.Vibrate:
			return "BoxCoinVibrate";
		case ENUM_BoxType.Wall:
			return "BoxCoinWall";
        case ENUM_BoxType.Lighting:
            return "BoxCoinLight";
        case ENUM_BoxType.VibrateCoin:
            return "BoxCoinVibrateCoin";
        case ENUM_BoxType.FireBall:
            return "BoxCoinFireBall";
		}
		return "None";
	}

	//获取宝箱出现时的旋转角度
	public static Vector3 GetRewardBoxRotationByType(ENUM_BoxType type)
	{
		// Skill boxes lie flat at 90 degrees on X. Diamond boxes get a random whole-degree tilt
		// from 0 to 90 on each axis except in chapters up to 10, where they stay upright; every
		// other type uses zero rotation.
		switch(type)
		{
		case ENUM_BoxType.Lighting:
            return new Vector3(90, 0, 0);
        case ENUM_BoxType.FireBall:
            return new Vector3(90, 0, 0);
        case ENUM_BoxType.PickUp:
			return new Vector3(90,0,0);
		case ENUM_BoxType.Wall:
			return new Vector3(90,0,0);
		case ENUM_BoxType.Rain:
			return new Vector3(90,0,0);
		case ENUM_BoxType.Vibrate:
			return new Vector3(90,0,0);
        case ENUM_BoxType.VibrateCoin:
            return new Vector3(90, 0, 0);
		case ENUM_BoxType.Push:
			return new Vector3(90,0,0);
        
		case ENUM_BoxType.Snow:
			return new Vector3(90,0,0);
		case ENUM_BoxType.Diamond:
            Vector3 v3 = new Vector3(UnityEngine.Random.Range(0,91), UnityEngine.Random.Range(0, 91), UnityEngine.Random.Range(0, 91));
            if (AClientApis.GetCurChapter() <= 10)
            {
                v3 = Vector3.zero;
            }
            return v3;
        default:
			return Vector3.zero;
		}
	}


    /// <summary>
    /// 普通怪物死亡掉落
    /// </summary>
	public static void NormalMonsterDropOut(MonsterEntity me)
	{
		
		// A 1..100 roll is scaled by the game weight and truncated: roll 80 with weight 1.2 gives
		// 96 and a Coin4 box, while weight 0.8 gives 64 and no drop. So 65 or below drops nothing,
		// 66..85 drops Coin1, 86..90 Coin2, 91..95 Coin3 and anything higher Coin4.
		int temp=UnityEngine.Random.Range(1,101);
		temp = (int)(temp * GameWeight.Instance.GetGameWeight());
		// The drop point is 1.5 units in front of the monster and raised by its X scale, so bigger
		// monsters drop from higher.
		Vector3 tempUp=me.transform.position+me.transform.forward *1.5f;
		tempUp+=me.transform.up*me.transform.localScale.x;
        //创建奖励减少
        if (temp <= 65)
        {

        }
        else if (temp <= 85)
		{
			CreateRewardBox(ENUM_BoxType.Coin1,tempUp,SourceType.NormalMonster);
		}
		else if(temp<=90)
		{
			CreateRewardBox(ENUM_BoxType.Coin2,tempUp,SourceType.NormalMonster);
		}
		else if(temp<=95)
		{
			CreateRewardBox(ENUM_BoxType.Coin3,tempUp,SourceType.NormalMonster);
		}
		else {
			CreateRewardBox(ENUM_BoxType.Coin4,tempUp,SourceType.NormalMonster);
        }

	}
    /// <summary>
    /// JY怪物死亡掉落
    /// </summary>
	public static void JYMonsterDropOut(MonsterEntity me)
	{
		// Same weighted roll as NormalMonsterDropOut, but with more bands. On boss levels from
		// chapter 10 on the roll is ignored and Coin1 always drops. Boss levels also add a
		// Lightning or FireBall attack box.
		int temp=UnityEngine.Random.Range(1,101);
        temp = (int)(temp * GameWeight.Instance.GetGameWeight());
		Vector3 tempUp=me.transform.position+me.transform.forward *1.5f;
        tempUp += me.transform.up * me.transform.localScale.x;
		if(AClientApis.isBossLevel()&&AClientApis.GetCurChapter()>=10)
        {
			//第20关后JY的怪物主动爆炸
            CreateRewardBox(ENUM_BoxType.Coin1, tempUp, SourceType.JYMonster);

		}
		else
		{
			if(temp<=50)
			{
				CreateRewardBox(ENUM_BoxType.Coin1,tempUp,SourceType.JYMonster);
			}
			else if (temp <= 70)
			{
				CreateRewardBox(ENUM_BoxType.Coin2,tempUp,SourceType.JYMonster);
			}
			else if (temp <= 80)
			{
				CreateRewardBox(ENUM_BoxType.Coin3,tempUp,SourceType.JYMonster);
			}
			else if (temp <=86)
			{
				CreateRewardBox(ENUM_BoxType.Coin4,tempUp,SourceType.JYMonster);
			}
			else if (temp <= 90)
			{
				CreateRewardBox(ENUM_BoxType.Coin5,tempUp,SourceType.JYMonster);
			}
			else if (temp <= 93)
			{

				CreateRewardBox(ENUM_BoxType.Coin6,tempUp,SourceType.JYMonster);
			}
            else if (temp <= 95)
            {
                CreateRewardBox(ENUM_BoxType.Coin8, tempUp, SourceType.JYMonster);
            }
            else if (temp <= 97)
			{
				// Six equal outcomes where only 0, 2, 3 and 5 make a box, so a roll of 96..97
				// gives nothing one time in three.
				switch(UnityEngine.Random.Range(0,6))
				{
				case 0:
					CreateRewardBox(ENUM_BoxType.PickUp,tempUp,SourceType.JYMonster);
					break;
				case 2:
					CreateRewardBox(ENUM_BoxType.Rain,tempUp,SourceType.JYMonster);
					break;
				case 3:
					CreateRewardBox(ENUM_BoxType.Snow,tempUp,SourceType.JYMonster);
					break;
				case 5:
					CreateRewardBox(ENUM_BoxType.Wall,tempUp,SourceType.JYMonster);
					break;
				default:
					break;
				}
			}
			else if (temp <= 99)
			{
				// Even split between Vibrate and Push for a scaled roll of 98 or 99.
				switch(UnityEngine.Random.Range(0,2))
				{
				case 0:
					CreateRewardBox(ENUM_BoxType.Vibrate,tempUp,SourceType.JYMonster);
					break;
				case 1:
					CreateRewardBox(ENUM_BoxType.Push,tempUp,SourceType.JYMonster);
					break;
				default:
					break;
				}
			}
			else {
				// Only a scaled roll above 99 reaches Coin10, which a weight of 1 allows only on a
				// roll of 100.
				CreateRewardBox(ENUM_BoxType.Coin10,tempUp,SourceType.JYMonster);
			}
		}
        //Boss攻击币
        if (AClientApis.isBossLevel())
        {
            GameObject go = null;
            // Fifty-fifty between Lightning and FireBall, placed at a random x in -1.5..1.5,
            // height 1.5 and z -8.
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                //创建闪电
                go = CreateRewardBox(ENUM_BoxType.Lighting, new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f), 1.5f, -8f));
            }
            else
            {
                go = CreateRewardBox(ENUM_BoxType.FireBall, new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f), 1.5f, -8f));
            }
            //创建怪物攻击指示特效
            BossLevelAttCoinList.Add(go);
            // At map level 10 or below a guide label is attached, follows the box at 2.5 scale and
            // is recorded in GuideGo so ClearAllAttCoin can recycle it.
            if (AGameClient.Instance.mapComponent.Level <= 10)
            {
                GameObject txtObj = Factory_Objs.CreateGuideSkillCoin();
                Data_SceneObjs.Instance.AddObjToParty(txtObj, Party.UI);
                FollowSomeThing fs = txtObj.GetComponent<FollowSomeThing>();
                fs.FollowerTar = go.gameObject;
                fs.Offset = new Vector3(-0.1f, 0, 1.0f);
                txtObj.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
                go.GetComponent<RewardBox>().GuideGo = txtObj;
            }
        }
	}
    /// <summary>
    /// 清除所有闪电火焰币
    /// </summary>
    public static void ClearAllAttCoin()
    {
        // Only boxes still active are returned to the Other pool, but guide labels are released
        // for every box. The list is cleared afterwards, so each entry is handled once.
        for (int i = 0; i < BossLevelAttCoinList.Count;i++)
        {
            if (BossLevelAttCoinList[i].activeSelf)
            {
                ObjPools.AddInstance(BossLevelAttCoinList[i].name, BossLevelAttCoinList[i], ENUM_RECYCLETYPE.Other);
            }
            RewardBox rw = BossLevelAttCoinList[i].GetComponent<RewardBox>();
            if (rw.GuideGo != null)
            {
                ObjPools.AddInstance(rw.GuideGo.name, rw.GuideGo, ENUM_RECYCLETYPE.UI);
                rw.GuideGo = null;
            }
        }
        BossLevelAttCoinList.Clear();
    }
    /// <summary>
    /// Boss死亡掉落
    /// </summary>
	public static void BossDropOut(MonsterEntity me)
	{
        //最保底掉落
        if (UnityEngine.Random.Range(0, 5) != 4)
        {
            // The centre drop is Coin10 with chance 4/5 and Coin20 with chance 1/5.
            CreateRewardBox(ENUM_BoxType.Coin10, new Vector3(0, 3, -3.6f), SourceType.Boss);
        }
        else
        {
            CreateRewardBox(ENUM_BoxType.Coin20, new Vector3(0, 3, -3.6f), SourceType.Boss);
        }

        // Each side drop (x = -1 here, +1 below) rolls 0..20: 0..10 gives Coin4 (11 of 21), 11..16
        // Coin6, 17..19 one of four skill boxes, and 20 a second roll.
        int temp=UnityEngine.Random.Range(0,21);
        if (temp <= 10)
        {
            CreateRewardBox(ENUM_BoxType.Coin4, new Vector3(-1, 3, -3.6f), SourceType.Boss);
        }
        else if (temp <= 16)
        {

            CreateRewardBox(ENUM_BoxType.Coin6, new Vector3(-1, 3, -3.6f), SourceType.Boss);
        }
        else if (temp <= 19)
        {

            switch (UnityEngine.Random.Range(0, 4))
            {
                case 0:
                    CreateRewardBox(ENUM_BoxType.PickUp, new Vector3(-1, 3, -3.6f), SourceType.Boss);
                    break;
                case 1:
                    CreateRewardBox(ENUM_BoxType.Wall, new Vector3(-1, 3, -3.6f), SourceType.Boss);
                    break;
                case 2:
                    CreateRewardBox(ENUM_BoxType.Rain, new Vector3(-1, 3, -3.6f), SourceType.Boss);
                    break;
                case 3:
                    CreateRewardBox(ENUM_BoxType.Snow, new Vector3(-1, 3, -3.6f), SourceType.Boss);
                    break;
                default:
                    break;
            }
        }
        else if (temp == 20)
        {

            // Three of the four cases give Vibrate, so a roll of 20 gives Vibrate with chance 3/4
            // and Push with chance 1/4.
            switch (UnityEngine.Random.Range(0, 4))
            {
                case 0:
                    CreateRewardBox(ENUM_BoxType.Vibrate, new Vector3(-1, 3, -3.6f), SourceType.Boss);
                    break;
                case 1:
                    CreateRewardBox(ENUM_BoxType.Vibrate, new Vector3(-1, 3, -3.6f), SourceType.Boss);
                    break;
                case 2:
                    CreateRewardBox(ENUM_BoxType.Vibrate, new Vector3(-1, 3, -3.6f), SourceType.Boss);
                    break;
                case 3:
                    CreateRewardBox(ENUM_BoxType.Push, new Vector3(-1, 3, -3.6f), SourceType.Boss);
                    break;
                default:
                    break;
            }
        }

        // A fresh, independent roll for the right-hand drop, using the same bands as the left.
        temp = UnityEngine.Random.Range(0, 21);
        if (temp <= 10)
        {
            CreateRewardBox(ENUM_BoxType.Coin4, new Vector3(1, 3, -3.6f), SourceType.Boss);
        }
        else if (temp <= 16)
        {
            CreateRewardBox(ENUM_BoxType.Coin6, new Vector3(1, 3, -3.6f), SourceType.Boss);
        }
        else if (temp <= 19)
        {

            switch (UnityEngine.Random.Range(0, 4))
            {
                case 0:
                    CreateRewardBox(ENUM_BoxType.PickUp, new Vector3(1, 3, -3.6f), SourceType.Boss);
                    break;
                case 1:
                    CreateRewardBox(ENUM_BoxType.Wall, new Vector3(1, 3, -3.6f), SourceType.Boss);
                    break;
                case 2:
                    CreateRewardBox(ENUM_BoxType.Rain, new Vector3(1, 3, -3.6f), SourceType.Boss);
                    break;
                case 3:
                    CreateRewardBox(ENUM_BoxType.Snow, new Vector3(1, 3, -3.6f), SourceType.Boss);
                    break;
                default:
                    break;
            }
        }
        else if (temp == 20)
        {
            switch (UnityEngine.Random.Range(0, 4))
            {
                case 0:
                    CreateRewardBox(ENUM_BoxType.Vibrate, new Vector3(1, 3, -3.6f), SourceType.Boss);
                    break;
                case 1:
                    CreateRewardBox(ENUM_BoxType.Vibrate, new Vector3(1, 3, -3.6f), SourceType.Boss);
                    break;
                case 2:
                    CreateRewardBox(ENUM_BoxType.Vibrate, new Vector3(1, 3, -3.6f), SourceType.Boss);
                    break;
                case 3:
                    CreateRewardBox(ENUM_BoxType.Push, new Vector3(1, 3, -3.6f), SourceType.Boss);
                    break;
                default:
                    break;
            }
        }
	}
    /// <summary>
    /// 活动箱子掉落
    /// </summary>
    public static void ActivityBoxDropOut()
    {
        // The centre drop at z -5.6 rolls 0..20: 0..6 Coin2, 7..12 Coin3, 13..16 PickUp, 17..19
        // Wall, 20 Diamond.
        int temp = UnityEngine.Random.Range(0, 21);
        if (temp <= 6)
        {
            CreateRewardBox(ENUM_BoxType.Coin2, new Vector3(0, 3, -5.6f), SourceType.ActiviteBox);
        }
        else if (temp <= 12)
        {

            CreateRewardBox(ENUM_BoxType.Coin3, new Vector3(0, 3, -5.6f), SourceType.ActiviteBox);
        }
        else if (temp <= 16)
        {

            CreateRewardBox(ENUM_BoxType.PickUp, new Vector3(0, 3, -5.6f), SourceType.ActiviteBox);

        }
        else if (temp <= 19)
        {
            CreateRewardBox(ENUM_BoxType.Wall, new Vector3(0, 3, -5.6f), SourceType.ActiviteBox);

        }
        else if (temp == 20)
        {
            CreateRewardBox(ENUM_BoxType.Diamond, new Vector3(0, 3, -5.6f), SourceType.ActiviteBox);
        }
        // The four corner drops each split evenly: the far pair at z -7 between Coin1 and Coin2,
        // the middle pair at z -5.6 between Coin3 and Coin4.
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                CreateRewardBox(ENUM_BoxType.Coin1, new Vector3(1.2f, 3, -7), SourceType.ActiviteBox);
                break;
            case 1:
                CreateRewardBox(ENUM_BoxType.Coin2, new Vector3(1.2f, 3, -7), SourceType.ActiviteBox);
                break;
            default:
                break;
        }
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                CreateRewardBox(ENUM_BoxType.Coin1, new Vector3(-1.2f, 3, -7), SourceType.ActiviteBox);
                break;
            case 1:
                CreateRewardBox(ENUM_BoxType.Coin2, new Vector3(-1.2f, 3, -7), SourceType.ActiviteBox);
                break;
            default:
                break;
        }
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                CreateRewardBox(ENUM_BoxType.Coin3, new Vector3(1.2f, 3, -5.6f), SourceType.ActiviteBox);
                break;
            case 1:
                CreateRewardBox(ENUM_BoxType.Coin4, new Vector3(1.2f, 3, -5.6f), SourceType.ActiviteBox);
                break;
            default:
                break;
        }
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                CreateRewardBox(ENUM_BoxType.Coin3, new Vector3(-1.2f, 3, -5.6f), SourceType.ActiviteBox);
                break;
            case 1:
                CreateRewardBox(ENUM_BoxType.Coin4, new Vector3(-1.2f, 3, -5.6f), SourceType.ActiviteBox);
                break;
            default:
                break;
        }
        // The near pair at z -3.6 each roll 0..20: 0..8 Coin5, 9..14 Coin6, 15..18 Coin8, 20
        // Coin10. A roll of 19 matches no branch and drops nothing, so one activity box yields
        // five to seven boxes.
        temp = UnityEngine.Random.Range(0, 21);
        if (temp <= 8)
        {
            CreateRewardBox(ENUM_BoxType.Coin5, new Vector3(1.2f, 3, -3.6f), SourceType.ActiviteBox);
        }
        else if (temp <= 14)
        {

            CreateRewardBox(ENUM_BoxType.Coin6, new Vector3(1.2f, 3, -3.6f), SourceType.ActiviteBox);
        }
        else if (temp <= 18)
        {

            CreateRewardBox(ENUM_BoxType.Coin8, new Vector3(1.2f, 3, -3.6f), SourceType.ActiviteBox);
        }
        else if (temp == 20)
        {

            CreateRewardBox(ENUM_BoxType.Coin10, new Vector3(1.2f, 3, -3.6f), SourceType.ActiviteBox);
        }
        temp = UnityEngine.Random.Range(0, 21);
        if (temp <= 8)
        {
            CreateRewardBox(ENUM_BoxType.Coin5, new Vector3(-1.2f, 3, -3.6f), SourceType.ActiviteBox);
        }
        else if (temp <= 14)
        {

            CreateRewardBox(ENUM_BoxType.Coin6, new Vector3(-1.2f, 3, -3.6f), SourceType.ActiviteBox);
        }
        else if (temp <= 18)
        {
            CreateRewardBox(ENUM_BoxType.Coin8, new Vector3(-1.2f, 3, -3.6f), SourceType.ActiviteBox);
        }
        else if (temp == 20)
        {

            CreateRewardBox(ENUM_BoxType.Coin10, new Vector3(-1.2f, 3, -3.6f), SourceType.ActiviteBox);
        }
    }

    //获取boss奖励描述
    public static string GetBossRewardTxtByLevel(int level)
    {
        // Odd level ids are moved up to the next even id, so levels 5 and 6 both read level 6's
        // reward table, which is cast to BossLevel.
        if (level % 2 != 0)//为boss关
        {
            level += 1;
        }
        BossLevel tempBossLevel = (BossLevel)Excel_Base<Excel_Level>.Instance.GetLevelModelByID(level);
        string temp = string.Empty;
        foreach (KeyValuePair<int,int> kp in tempBossLevel.bossLevelReward)
        {
            //排除钻石
            if (kp.Key != 8)
            {
                // Each non-diamond reward adds a line such as "\nName x3"; key 8 is left out of
                // the text.
                temp += "\n" + GetItemNameById(kp.Key) + " x"+kp.Value;
            }
        }
        //添加离线奖励上限
        if (MaximumDailyGoldOffline < 120)
        {
            // The offline-gold line reports +2 while the cap is below 120 and +0 once it is at 120
            // or more, together with the current cap.
            temp += "\n离线金币上限 + " + 2 + "\n(当前上限:" + (MaximumDailyGoldOffline) + ")";
        }
        else
        {
            temp += "\n离线金币上限 + " + 0 + "\n(已经到达最大上限:" + (MaximumDailyGoldOffline) + ")";
        }
        // Trimming removes the leading newline the first appended line brings.
        temp = temp.Trim(new char[]{'\n'});
        return temp;
    }

    //获取升级奖励
    public static string GetLevelUpRewardTxt(int playerlevel)
    {
        // The text depends on the avatar's current Level, not on playerlevel. Level mod 5 picks
        // the item: 12 gives 2 and AddPushBoxLong; 15 gives 0 and AddPick.
        int tempLv = AGameClient.Instance.myAvatar.Level;
        string rewardTxtName = string.Empty;
        if (tempLv % 5 == 1)
        {
            rewardTxtName = Localization.Get("VibrateCoin");
        }
        else if (tempLv % 5 == 2)
        {
            rewardTxtName = Localization.Get("AddPushBoxLong");
        }
        else if (tempLv % 5 == 3)
        {
            rewardTxtName = Localization.Get("CoinRain");
        }
        else if (tempLv % 5 == 4)
        {
            rewardTxtName = Localization.Get("AddWall");
        }
        else if (tempLv % 5 == 0)
        {
            rewardTxtName = Localization.Get("AddPick");
        }
        return rewardTxtName;
    }

    //Boss直接的奖励
    public static void BossDirectReward()
    {
        // Reads the reward table of the current level, which is cast to BossLevel. Key 8 spawns
        // one Diamond box per unit at the reward-circle point; every other key is queued on
        // BossRewardAniLogic, and the animation starts after all keys are handled.
        int tempLv = Level_Normal.Instance.levelModel.levelId;
        BossLevel tempBossLevel = (BossLevel)Excel_Base<Excel_Level>.Instance.GetLevelModelByID(tempLv);
        foreach (KeyValuePair<int, int> kp in tempBossLevel.bossLevelReward)
        {
            if (kp.Key == 8)
            {
                for (int i = 0; i < kp.Value; i++)
                {
                    
                        CreateRewardBox(ENUM_BoxType.Diamond, ParamDefs.RewardCircleCreatePoint, SourceType.Boss);
                   
                }
            }
            else
            {
                BossRewardAniLogic.Instance.AddShowItem(kp.Key, kp.Value);
            }
        }
        BossRewardAniLogic.Instance.StartRewardAni();
    }
	//创建提示物体
	public static GameObject CreateItemTip(string str, bool autoDestroy = true)
    {
        // Returns null when the main UI is absent, so callers must allow a null tip.
        if (UI_Gold.Instance == null)
        {
            return null;
        }
        return UI_Gold.Instance.signShowControl.AddSign(str,autoDestroy);
	}

	public static void ClearItemTip(GameObject tipObj)
	{
        if (UI_Gold.Instance == null)
        {
            return;
        }
		UI_Gold.Instance.signShowControl.DeleteSign(tipObj);
	}

	//创建宝箱
	public static GameObject CreateRewardBox(ENUM_BoxType type,Vector3 v3,SourceType stype= SourceType.Default)
	{
        // Position, then the rotation for that box type, then a pooled "yanwu" smoke effect at the
        // same spot.
        GameObject rewardObj = Factory_Objs.CreateRewardBox(type, stype);
		rewardObj.transform.position=v3;
		rewardObj.transform.localRotation=Quaternion.Euler(GetRewardBoxRotationByType(type));

        GameObject effObj = ObjPools.GetEffectInstanceByName("yanwu");
        effObj.transform.position = v3;
        effObj.SetActive(true);
		return rewardObj;
	}

	//获取道具的名字
	public static string GetItemNameById(int id)
	{
		// Ids 8 and 9 share the Diamond name; unknown ids give "??".
		switch(id)
		{
		case 1:
			return Localization.Get("Coin");
		case 2:
			return Localization.Get("AddVibrate");
		case 3:
			return Localization.Get("AddPushBoxLong");
		case 4:
			return Localization.Get("AddWall");
		case 5:
			return Localization.Get("AddPick");
		case 6:
			return Localization.Get("Skill3");
		case 7:
			return Localization.Get("Skill4");
		case 8:
			return Localization.Get("Diamond");
        case 9:
            return Localization.Get("Diamond");
		default:
			return "??";
		}
	}

    
    //随机给玩家道具
    public static void AddItemById(int id, int num, bool isNeedWeight = true)
    {
        // Ids 1 to 8 are handled; 9, 10001 and 10002 are ignored here, unlike the KeyValuePair
        // overload below.
        switch (id)
        {
            case 1:
                AClientApis.AddGold(num,isNeedWeight);
                break;
            case 2:
                AClientApis.AddItem(2, num);
                break;
            case 3:
                AClientApis.AddItem(3, num);
                break;
            case 4:
                AClientApis.AddItem(4, num);
                break;
            case 5:
                AClientApis.AddItem(5, num);
                break;
            case 6:
                AClientApis.AddItem(6, num);
                break;
            case 7:
                AClientApis.AddItem(7, num);
                break;
            case 8:
                AClientApis.AddDiamond(num);
                break;
            default:
                break;
        }
    }


    //随机添加物品
    public static void AddItemById(KeyValuePair<int, int> data ,bool isNeedWeight=true)
    {
        // Ids 8 and 9 both add diamonds, and 10002 adds gold like id 1.
        switch (data.Key)
        {
            case 1:
                AClientApis.AddGold(data.Value, isNeedWeight);
                break;
            case 2:
                AClientApis.AddItem(2, data.Value);
                break;
            case 3:
                AClientApis.AddItem(3, data.Value);
                break;
            case 4:
                AClientApis.AddItem(4, data.Value);
                break;
            case 5:
                AClientApis.AddItem(5, data.Value);
                break;
            case 6:
                AClientApis.AddItem(6, data.Value);
                break;
            case 7:
                AClientApis.AddItem(7, data.Value);
                break;
            case 8:
                AClientApis.AddDiamond(data.Value);
                break;
            case 9:
                AClientApis.AddDiamond(data.Value);
                break;
            case 10001://离线金币
                // 10001 raises the avatar's offline-coin total directly, reports the income to
                // GameWeight if one exists, and dispatches EventGoldChange with the amount.
                AGameClient.Instance.myAvatar.CurOffLineCoin += data.Value;
                if (GameWeight.Instance != null)
                {
                    GameWeight.Instance.GameIncome(data.Value);
                }
                EventListener.Instance.DispatchEvent("EventGoldChange", data.Value);
                break;
            case 10002:
                AClientApis.AddGold(data.Value, isNeedWeight);
                break;
            default:
                break;
        }
    }

    

	//获取道具的sprite名字
	public static string GetItemSpNameById(int id)
	{
		// Sprite names for item icons; 6, 7 and unknown ids give an empty name.
		switch(id)
		{
		case 1:
			return "icon_gold";
		case 2:
			return "icon_zhendong";
		case 3:
			return "icon_tuiban";
		case 4:
			return "icon_wall";
		case 5:
			return "icon_pick";
		case 6:
			return string.Empty;
		case 7:
			return string.Empty;
		case 8:
			return "icon_diamond";
        case 9:
            return "icon_diamond";
        case 10001://离线金币
            return "icon_gold";
        case 10002://活动金币显示
            return "icon_gold";
		default:
			return string.Empty;
		}
	}

	public static GameObject GetMainUIGoByItemId(int id)
	{
        // Returns null without the main UI; otherwise the fly-to target for the item, with unknown
        // ids falling back to goldPoint.
        if (UI_Gold.Instance == null)
        {
            return null;
        }
		switch(id)
		{
		case 1:
			return UI_Gold.Instance.goldPoint;
		case 2:
			return UI_Gold.Instance.btnZhendong;
		case 3:
			return UI_Gold.Instance.btnPushLong;
		case 4:
			return UI_Gold.Instance.btnRoseWall;
		case 5:
			return UI_Gold.Instance.btnPickUpMonster;
		case 6:
			return null;
		case 7:
			return null;
		case 8:
			return UI_Gold.Instance.dimaondPoint;
        case 9:
            return UI_Gold.Instance.dimaondPoint;
        case 10001:
			return UI_Gold.Instance.goldPoint;
		default:
			return UI_Gold.Instance.goldPoint;
		}
	}


    //天天宝物列表
    private static List<RandomEnumObj> rewardEnumList=null;
    /// <summary>
    /// Built once on first read and then shared; every caller gets the same list instance, so
    /// changing it affects later reads. The second constructor arguments total 100.
    /// </summary>
    public static List<RandomEnumObj> RewardEnumList
    {
        get {
            if (rewardEnumList == null)
            {
                rewardEnumList = new List<RandomEnumObj>();
                RandomEnumObj reo = new RandomEnumObj(2, 2);
                rewardEnumList.Add(reo);
                reo = new RandomEnumObj(0, 2);
                rewardEnumList.Add(reo);
                reo = new RandomEnumObj(7, 1);
                rewardEnumList.Add(reo);
                reo = new RandomEnumObj(3, 12);
                rewardEnumList.Add(reo);
                reo = new RandomEnumObj(1, 12);
                rewardEnumList.Add(reo);
                reo = new RandomEnumObj(4, 57);
                rewardEnumList.Add(reo);
                reo = new RandomEnumObj(6, 3);
                rewardEnumList.Add(reo);
                reo = new RandomEnumObj(5, 11);
                rewardEnumList.Add(reo);

            }
            return rewardEnumList;
        }
    }
    private static List<RandomEnumObj> goldEnumBoxList=null;
    /// <summary>
    /// Same lazy single build as RewardEnumList; here the second arguments total 115.
    /// </summary>
    public static List<RandomEnumObj> GoldEnumBoxList
    {
        get {
            if (goldEnumBoxList == null)
            {
                goldEnumBoxList = new List<RandomEnumObj>();
                RandomEnumObj reo = new RandomEnumObj(0, 15);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(1, 20);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(2, 30);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(3, 15);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(4, 15);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(5, 10);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(6, 5);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(7, 3);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(8, 1);
                goldEnumBoxList.Add(reo);
                reo = new RandomEnumObj(9, 1);
                goldEnumBoxList.Add(reo);
            }
            return goldEnumBoxList;
        }
    }

    private static List<RandomEnumObj> itemEnumBoxList = null;
    /// <summary>
    /// Lazily built once like the other lists; the second arguments total 100.
    /// </summary>
    public static List<RandomEnumObj> ItemEnumBoxList
    {
        get
        {
            if (itemEnumBoxList == null)
            {
                itemEnumBoxList = new List<RandomEnumObj>();
                RandomEnumObj reo = new RandomEnumObj(11, 15);
                itemEnumBoxList.Add(reo);
                reo = new RandomEnumObj(12, 15);
                itemEnumBoxList.Add(reo);
                reo = new RandomEnumObj(13, 4);
                itemEnumBoxList.Add(reo);
                reo = new RandomEnumObj(14, 2);
                itemEnumBoxList.Add(reo);
                reo = new RandomEnumObj(15, 30);
                itemEnumBoxList.Add(reo);
                reo = new RandomEnumObj(16, 30);
                itemEnumBoxList.Add(reo);
                reo = new RandomEnumObj(18, 4);
                itemEnumBoxList.Add(reo);
            }
            return itemEnumBoxList;
        }
    }

    //获取网络时间
    public static DateTime GetNetWorkTime()
    {
        // A TimeStamp of -1 returns a fixed sentinel DateTime whose year IsHadVedioReard and
        // IsHadShareReard check for.
        if (AGameClient.Instance.myAvatar.TimeStamp == -1)
        {
            return new DateTime(1970, 1, 1);
        }
        // The seconds value is turned into a DateTime and shifted forward by eight hours; the
        // other time helpers apply the same shift.
        return ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.TimeStamp.ToString(), -1)).AddHours(8);
    }

    public static DateTime GetDateTimeByLong(long l)
    {
        return ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(l.ToString(), -1)).AddHours(8);
    }
    //获取离线时间增加的金币数
    public static int GetOffLineCoinAddNum()
    {
        // No last timestamp gives 0. Otherwise elapsed minutes are divided by 6, so one coin is
        // earned per six minutes: half a day is 720 minutes, giving 120.
        if (AGameClient.Instance.myAvatar.LastTimeStamp == -1)
        {
            return 0;
        }
        DateTime nowTime = ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.TimeStamp.ToString(), -1)).AddHours(8);
        DateTime lastTime = ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.LastTimeStamp.ToString(), -1)).AddHours(8);
        double temp = (nowTime - lastTime).TotalDays;
        int addnum = (int)(temp * 1440 / 6.0f);
        // The result is limited by both the daily cap and what is still left today. Example: cap
        // 48 and 30 already collected today leave 18, so 120 earned coins become 18.
        addnum = addnum > MaximumDailyGoldOffline ? MaximumDailyGoldOffline : addnum;

        //额外的离线时间
        int todayHavedCoinNum = AGameClient.Instance.myAvatar.CurOffLineCoin;
        int remainCoin = MaximumDailyGoldOffline - todayHavedCoinNum > 0 ? MaximumDailyGoldOffline - todayHavedCoinNum : 0;
        addnum = addnum > remainCoin ? remainCoin : addnum;
        return addnum;
    }

    //或者离线时间
    public static double GetOffLineDayNum()
    {
        // Elapsed time between the last and current timestamps in days, or 0 when there is no last
        // timestamp.
        if (AGameClient.Instance.myAvatar.LastTimeStamp == -1)
        {
            return 0;
        }
        DateTime nowTime = ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.TimeStamp.ToString(), -1)).AddHours(8);
        DateTime lastTime = ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.LastTimeStamp.ToString(), -1)).AddHours(8);
        return (nowTime - lastTime).TotalDays;
    }

    //判断引导终于出现了，开启任务
    //true为物体显示出来
    public static bool JudgeIsOpenTask(bool shouldJudgeLv=true)
    {
        // Opens the Task UI and returns true only when the main UI exists, the video tip is
        // showing and, if shouldJudgeLv is set, the map level is above 4.
        if (UI_Gold.Instance != null)
        {
            if (!shouldJudgeLv || shouldJudgeLv&&AGameClient.Instance.mapComponent.Level >4)
            {
                if (UI_Gold.Instance.vedioTip.activeSelf)
                {
                    Factory_UI.CreateUI(ENUM_UI.Task);
                    return true;
                }
            }
        }
        return false;
    }



	public static int HaveSevenDayReward()
	{
        // Returns the sign-in day that can be claimed today, or 0. Reading it also wraps a
        // finished week: SevenRewardDay 8 or more is reset to 1 and CurQiandaoWeekNum goes up by
        // one.
        if (AGameClient.Instance.myAvatar.TimeStamp == -1)
        {
            return 0;
        }
        //领到了第7天的，而且还没重置

        if (AGameClient.Instance.myAvatar.SevenRewardDay >= 8)
        {
            AGameClient.Instance.myAvatar.SevenRewardDay = 1;
            AGameClient.Instance.myAvatar.CurQiandaoWeekNum++;
        }

        DateTime nowTime = ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.TimeStamp.ToString(), -1)).AddHours(8);
        DateTime lastTime = ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.LastGetSevenDayReward.ToString(), -1)).AddHours(8);
        // Only the calendar dates are compared, so a claim at 23:59 lets the next claim happen a
        // minute later after midnight.
        if (nowTime.Date != lastTime.Date)
        {
            return AGameClient.Instance.myAvatar.SevenRewardDay;
        }
        return 0;
    }

	/// <summary>
	/// 游戏失败的boss
	/// </summary>
	/// <value><c>true</c> if this instance is boss fail; otherwise, <c>false</c>.</value>
	public static bool isBossFail
	{
		get { 
			// True exactly while a UI_Fail instance exists.
			if (UI_Fail.Instance != null)
			{
				return true;
			}
			return false;
		}
	}


	//创建提示
    public static void CreateTip(string str, MonoBehaviour m = null, string callB = null)
    {
        // Creates the Tishi UI and configures it with one button, the optional MonoBehaviour m and
        // the callback name callB.
        UI_Tishi tips=Factory_UI.CreateUI(ENUM_UI.Tishi) as UI_Tishi;
        tips.InitWithOneBtn(str, m, callB);
    }

    //两部选择提示
    public static void CreateTwoTip(string str,MonoBehaviour m=null,
        string callB=null,string leftStr="",string rightStr="",bool showKeLian=true
        ,string cancleCallB=null)
    {
        // Same Tishi UI with two buttons, their labels and separate confirm and cancel callback
        // names.
        UI_Tishi tips = Factory_UI.CreateUI(ENUM_UI.Tishi) as UI_Tishi;
        tips.InitWithTwoBtn(str,m,callB,leftStr,rightStr,showKeLian,cancleCallB);
    }

	

    public static bool IsHadVedioReard()
    {
        // Without network time no video reward is offered.
        DateTime time = GetNetWorkTime();
        if (time.Year == 1970)
        {
            return false;
        }

        if (AGameClient.Instance.myAvatar.lastGotoVedio <= 0)
            return true;

        // lastGotoVedio is read as a tick count for the DateTime constructor.
        DateTime lastTime = new DateTime(AGameClient.Instance.myAvatar.lastGotoVedio);

        // A new day of the year resets the daily watch count and allows a reward straight away.
        if (time.DayOfYear != lastTime.DayOfYear)
        {
            AGameClient.Instance.myAvatar.curGotoVedioCount = 0;
            return true;
        }

        // Within the same day, fewer than 4 watches are allowed, and at least 240 seconds must
        // have passed both by network time and by the device clock.
        if (AGameClient.Instance.myAvatar.curGotoVedioCount < 4)
        {
            if ((time - lastTime).TotalSeconds >= 60 * 4)
            {
                TimeSpan ts = DateTime.Now - new DateTime(AGameClient.Instance.myAvatar.lastGotoVedio);
                if (ts.TotalSeconds >= 4 * 60)
                    return true;
            }
               
        }
        return false;
    }

    public static bool IsHadShareReard()
    {
        // Allowed with no recorded share or when the day of the year differs from the last share;
        // otherwise refused. No network time means no reward.
        DateTime time = GetNetWorkTime();
        if (time.Year == 1970)
        {
            return false;
        }
        if (AGameClient.Instance.myAvatar.lastShareTime <= 0)
            return true;
        DateTime lastTime = new DateTime(AGameClient.Instance.myAvatar.lastShareTime);
        if (time.DayOfYear != lastTime.DayOfYear)
        {
            return true;
        }
        return false;
    }

	
	/// <summary>
	/// 游戏暂停
	/// </summary>
	/// <param name="stopMusic">If set to <c>true</c> stop music.</param>
	/// 
	public static bool isPause=false;

	public static void PauseGame(bool stopMusic=true)
	{

        // isPause is set before anything else; HOTween.Pause pauses every running tween.
        isPause = true;
        HOTween.Pause();
	
		if(stopMusic)
		{
			AudioManager.Instance.PauseMusic();
		}

		if(UI_Gold.Instance)
		{
			// Any pending boss rob is ended while paused; ResumGame schedules it again.
			UI_Gold.Instance.EndBossRob();
		}
	}


	
	/// <summary>
	/// 继续游戏
	/// </summary>

	public static void ResumGame()
	{

        isPause = false;
        HOTween.Play();
        AudioManager.Instance.ResumMusic();
		// After music and tweens resume, JudgeBossAttack decides again whether the boss rob should
		// be scheduled.
		JudgeBossAttack();
	}


	//根据章节获得boss怪物信息
	public static MonsterInfo GetCurChapterBossInfo()
	{
		// Odd map levels are moved to the next even id, whose table entry is cast to BossLevel,
		// and its first configured monster is the boss.
		int levelID=AGameClient.Instance.mapComponent.Level;
		if(levelID%2!=0)//为boss关
		{
			levelID+=1;
		}
		LevelModel levelModel=Excel_Base<Excel_Level>.Instance.GetLevelModelByID(levelID);
        if (levelModel != null)
        {
            // posIndex -1 is outside the 0..6 slot range, so CreateMonster cannot place this info;
            // BoosRob positions the boss itself.
            return new MonsterInfo() { posIndex = -1, Id = ((BossLevel)levelModel).initMonsterL[0] };
		}
		return null;
	}

	/// <summary>
	/// 垃圾回收
	/// </summary>
	public static void GCOperation()
	{
        // Unloads unused assets and then runs a full garbage collection.
        Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	public static int GetRemainFreeYJSecond()
	{
		// -1 means no free-use time is recorded.
		if(AGameClient.Instance.myAvatar.YjLastTime==-1)
		{
			return -1;
		}
		DateTime nowTime= ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.TimeStamp.ToString(),-1)).AddHours(8);
		DateTime freeTime=ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.YjLastTime.ToString(),-1));
		int remainTime=0;
		// The gap is summed field by field. Example: free at 10:00:00 and now 09:58:30 on the same
		// date gives 0 + 3600 - 3480 - 30 = 90 seconds. Negative totals become 0.
		remainTime+=(freeTime.Date-nowTime.Date).Days*24*60*60;
		remainTime+=(freeTime.Hour-nowTime.Hour)*60*60;
		remainTime+=(freeTime.Minute-nowTime.Minute)*60;
		remainTime+=freeTime.Second-nowTime.Second;
		if(remainTime<=0)
		{
			remainTime=0;
		}
		return remainTime;
	}

	//这里决定boss能否出现
	public static void JudgeBossAttack()
	{
		// Returns early when no level is loaded.
		if(Level_Normal.Instance==null||Level_Normal.Instance.levelModel==null)
		{
			return;
		}
		//如果正在boss关或离线金币响应或不允许抢夺都取消抢夺
		if(Level_Normal.Instance.levelModel.isBossLevel||AGameClient.Instance.mapComponent.BossCanAttack==-1)
		{
			// On a boss level, or when BossCanAttack is -1, any scheduled rob is ended.
			if(UI_Gold.Instance!=null)
			{
				UI_Gold.Instance.EndBossRob();
			}
		}
		//进度满了且可以抢夺且金币不少于60
		else if(AGameClient.Instance.mapComponent.BossCanAttack>=0&&AGameClient.Instance.mapComponent.Percentage>=1.0f&&AGameClient.Instance.myAvatar.Gold>=60)
		{
			// The rob delay depends on how the avatar level compares with the chapter's boss-level
			// baseBlood. Example: Level 20 and baseBlood 70 fail 60 >= 70 but pass 80 >= 70,
			// giving 116 seconds. Levels 3, 4 and 5 times high enough give 56, 116 and 176;
			// anything lower gives 256.
			float bossToAttackTime=56;
            int cc = AClientApis.GetCurChapter();
            int tempLevel= Excel_Base<Excel_Level>.Instance.GetLevelModelByID(cc*2).baseBlood;
			if(AGameClient.Instance.myAvatar.Level*3>=tempLevel)
			{
				bossToAttackTime=56;
			}
			else if(AGameClient.Instance.myAvatar.Level*4>=tempLevel)
			{
				bossToAttackTime=116;
			}
			else if(AGameClient.Instance.myAvatar.Level*5>=tempLevel)
			{
				bossToAttackTime=176;
			}
			else{
				bossToAttackTime=256;
			}

			//第一次是26秒后自主抢夺
			if(AGameClient.Instance.mapComponent.BossCanAttack==0)
			{
				if(UI_Gold.Instance!=null)
				{
					// With BossCanAttack 0 the first rob fires after 26 seconds and then repeats
					// at the computed delay; otherwise both use the computed delay.
					UI_Gold.Instance.Invoke_BossRob(26f,bossToAttackTime);
				}
			}
			else
			{
				if(UI_Gold.Instance!=null)
				{
					UI_Gold.Instance.Invoke_BossRob(bossToAttackTime,bossToAttackTime);
				}
			}
		}
	}

	public static int CurVIPLv
	{
		get
		{
			// VIP level from total paid money: 0 or less gives 0, under 12 gives 1, 12..29 gives
			// 2, 30..59 gives 3, 60..119 gives 4, 120 or more gives 5. Example: 45 gives level 3.
			float mon=AGameClient.Instance.myAvatar.PayedMoney;
            if (mon <= 0)
            {
                return 0;
            }
            else if (mon > 0 && mon < 12)
            {
                return 1;
            }
            else if (mon >= 12 && mon < 30)
            {
                return 2;
            }
            else if (mon >= 30 && mon < 60)
            {
                return 3;
            }
            else if (mon >= 60 && mon < 120)
            {

                return 4;
            }
            else if (mon >= 120)
            {
                return 5;
            }
            return 0;
		}
	}

	public static int GetVIPQiandaoNum()
	{
		// Sign-in bonus by VIP level: 100, 150, 200, 300 or 400 for levels 1 to 5.
		switch(CurVIPLv)
		{
			case 0:
				return 0;
			case 1:
				return 100;
			case 2:
				return 150;
			case 3:
				return 200;
			case 4:
				return 300;
			case 5:
				return 400;
			default:
				return 0;
		}
	}

    public static int GetVipOffLineGoldNum()
    {
        // Offline-gold cap bonus by VIP level, added by MaximumDailyGoldOffline: 10, 20, 30, 50 or
        // 100.
        switch (CurVIPLv)
        {
            case 0:
                return 0;
            case 1:
                return 10;
            case 2:
                return 20;
            case 3:
                return 30;
            case 4:
                return 50;
            case 5:
                return 100;
            default:
                return 0;
        }
    }

	//是否vip幸运无时限
	public static bool isVipYJNoCd()
	{
		// VIP 2 and above have no cooldown.
		if(CurVIPLv>=2)
		{
			return true;
		}
		return false;
	}

	//vip幸运符额外增加的值
	public static int GetVipYjAddNum()
	{
		// Gives the same values as GetVipYjAddNumByLevel(CurVIPLv): 0, 0, 1, 2, 3, 5.
		switch(CurVIPLv)
		{
			case 0:
				return 0;
			case 1:
				return 0;
			case 2:
				return 1;
			case 3:
				return 2;
			case 4:
				return 3;
			case 5:
				return 5;
			default:
				return 0;
		}
	}

	//根据vipLevel获得幸运符额外加成
	public static int GetVipYjAddNumByLevel(int level)
	{
		// Table form of the lucky-charm bonus for any given VIP level; levels outside 0..5 give 0.
		switch(level)
		{
			case 0:
				return 0;
			case 1:
				return 0;
			case 2:
				return 1;
			case 3:
				return 2;
			case 4:
				return 3;
			case 5:
				return 5;
			default:
				return 0;
		}
	}

	//vip的战力提升
	public static bool isVipYjGoodLuck()
	{
		// VIP 3 and above.
		if(CurVIPLv>=3)
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// 显示烟花提示
    /// </summary>
    public static void ShowYanhuaTishi()
    {
    }
    /// <summary>
    /// 直接出boss
    /// </summary>
    public static void BoosRob()
    {
        // Shows the chapter boss as a robber: a monster is built from GetCurChapterBossInfo,
        // turned to face the player at (0, 2.5, -6) and set laughing. Its MonsterEntity is then
        // replaced by BossRobLogic, and a talk label follows 2.5 units above it.
        MonsterInfo tempInfo = StaticFuns.GetCurChapterBossInfo();
        if (tempInfo == null)
        {
            return;
        }
        MonsterEntity me = Factory_Objs.CreateMosterByData(tempInfo);
        if (me != null)
        {
            me.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            me.transform.localPosition = new Vector3(0f, 2.5f, -6f);
            me.PlayLaugh(-1);
        }
        MonsterModel tempModel = Excel_Base<Excel_Monster>.Instance.GetMonsterById(tempInfo.Id);
        if (tempModel != null)
        {
            // The boss is doubled in size only when its monster model exists in the table.
            me.transform.localScale = Vector3.one * 2f;
        }
        BossRobLogic rb = me.gameObject.AddComponent<BossRobLogic>();
        // Removes only the MonsterEntity component, deferred to the end of the frame, so the
        // GameObject stays and BossRobLogic drives it.
        UnityEngine.Object.Destroy(me);
        rb.talkObj = UnityEngine.Object.Instantiate(ResourcesFactory.Instance.GetOtherReources("Label_NPCTalk")) as GameObject;
        Data_SceneObjs.Instance.AddObjToParty(rb.talkObj, Party.UI);
        FollowSomeThing fs = rb.talkObj.GetComponent<FollowSomeThing>();
        fs.FollowerTar = rb.gameObject;
        fs.mOffset = new Vector3(0f, 2.5f, 0f);
    }

}
