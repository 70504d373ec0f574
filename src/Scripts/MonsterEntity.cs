/*
 * Runs one pooled monster's combat life in a coin-pusher style level. InitMonster must run before
 * anything else: it loads the monster's table row, picks its type, sets max and current HP and
 * resets the collider, talk bubble and health slider. Damage then comes from gold collisions,
 * friend attacks or delayed effects, and all of it goes through ReduceBlood. ReduceBlood checks
 * shields, updates the stored HP fraction, and on death gives type-specific drops before
 * recycling. Skills applied to the monster by others are kept in monsterInfo.beDoSkillList, which
 * the three skill checks read before, during and after damage.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Holoville.HOTween;
using UnityEngine;

public class MonsterEntity : Bodybase
{
    /// <summary>
    /// Parent the monster is attached to in InitMonster; MonsterScaleLogic also searches its
    /// children for protege laser objects.
    /// </summary>
    public Transform monsterPoint;
    [HideInInspector]
    public GameObject bloodSliderObj;//血条（怪物扣血 显示）
    [HideInInspector]
    public UILabel lbSkillName;
    [HideInInspector]
    public GameObject levelTagObj;
    /// <summary>
    /// Holds the spawn data: Id, SkillId, posIndex, the elite flag, the applied-skill list and
    /// hpPercentage, which is read at spawn and rewritten after every HP change.
    /// </summary>
    public MonsterInfo monsterInfo;
    [HideInInspector]
    public float maxHP;

    [HideInInspector]
    public float curHP;

    public ENUM_MonsterType monsterType;
    public UISlider bloodSlider; 

    private MonsterModel monsterModel;

    private BoxCollider m_BoxCollider;
    /// <summary>
    /// Fetches the BoxCollider once and caches it; the collider is turned on in InitMonster and off
    /// on death or recycle, so dead monsters stop taking gold hits.
    /// </summary>
    private BoxCollider MBoxCollider{
        get
        {
            if (m_BoxCollider == null)
            {
                m_BoxCollider = GetComponent<BoxCollider>();
            }
            return m_BoxCollider;
        }
    }
    void Start()
    {
    }
    private int bossFailTimeStamp = 0;
    public virtual void InitMonster() 
    {
        // Cancels any Invoke still pending on this component, such as an Invoke_Recycle scheduled
        // on a previous use of this pooled object.
        CancelInvoke();
      
        MBoxCollider.enabled = true;

        monsterModel = Excel_Base<Excel_Monster>.Instance.GetMonsterById(monsterInfo.Id);

        maxHP = StaticFuns.GetMonsterMaxHp(monsterModel, AGameClient.Instance.mapComponent.Level);

        // Type checks run in order, so the boss slot wins over Id 1000, and Id 1000 wins over the
        // elite flag; all other monsters stay NORMAL.
        monsterType = ENUM_MonsterType.NORMAL;

        if (monsterInfo.posIndex == 0 && Level_Normal.Instance.levelModel.isBossLevel)
        {
            monsterType = ENUM_MonsterType.BOSS;
        }
        else if (monsterInfo.Id == 1000)
        {
            monsterType = ENUM_MonsterType.BOX;
        }else if(monsterInfo.IsElite){
            monsterType = ENUM_MonsterType.LEVELTAG;
        }

        transform.parent = monsterPoint;

        // The name is read before any scale or parent change, because the CatBat boss needs a
        // different talk height below.
        bool isCatBat = this.transform.name.Contains("CatBat");

        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        float scale = monsterModel.mScale;

        if (monsterType == ENUM_MonsterType.BOSS)
        {
            // A boss is drawn at twice the table scale, and its HP is multiplied by a factor that
            // depends on its skill and the chapter.
            scale *= 2;

            if (monsterInfo.SkillId == (int)ENUM_MonsteSkill.Protege)//佑护怪
            {
                // A boss with the Protege skill gets four times base HP, whatever the chapter.
                maxHP = maxHP * 4;                  
            }
            else
            {
                int curCh = AClientApis.GetCurChapter();
                // Chapter multipliers: chapters up to 6 give ×5, chapters 7–50 give ×6, later
                // chapters give ×5.5; for example, base 1000 in chapter 10 gives 6000.
                if (AClientApis.GetCurChapter() <= 6)
                {
					maxHP *= 5f;
                }
                else if (AClientApis.GetCurChapter() <= 50)
                {
					maxHP *= 6f;
                }
                else
                {
                    maxHP *= 5.5f;
                }
            }
        }
        else if (monsterType == ENUM_MonsterType.BOX)
        {
            // A box's HP ignores the table and scales with player attack, e.g. Atk 50 gives 400,
            // so a box always takes about the same number of hits.
            maxHP = AGameClient.Instance.myAvatar.Atk * 8;

            Debug.Log("宝箱血量:" + maxHP);
        }

        transform.localScale = new Vector3(scale, scale, scale);

        // Restores saved progress: for example, hpPercentage 0.5 with maxHP 6000 starts at 3000; a
        // fresh monster needs hpPercentage 1 to spawn at full HP.
        curHP = monsterInfo.hpPercentage * maxHP;

        if (null != bloodSliderObj)
        {
             #region 猫蝙蝠改变高度
             if(isCatBat)
             {
                 if (monsterType == ENUM_MonsterType.BOSS)
                 {
                     // This writes to the loaded model object, so the line below uses 100 as the
                     // offset for a CatBat boss.
                     monsterModel.talkOffset = 100;
                 }
             }
            #endregion

            // Lifts the bubble anchor by 400 units for each unit of scale above 1; a boss with
            // mScale 1 ends at scale 2, so it gets talkOffset + 400.
            talkObj.transform.parent.localPosition = new Vector3(talkObj.transform.parent.localPosition.x, monsterModel.talkOffset + (this.transform.localScale.x - 1) * 400, talkObj.transform.parent.localPosition.z);
   
            if (monsterType == ENUM_MonsterType.BOSS)
            {
                talkObj.transform.localPosition = new Vector3(0, -1600, -500);
                talkObj.GetComponentInChildren<UISprite>().spriteName = "icon_itemnum";
            }
            else
            {
                talkObj.GetComponentInChildren<UISprite>().spriteName = "MainUIAtlas_0";
                talkObj.transform.localPosition = Vector3.zero;
            }
            // The bubble starts hidden, with its tween off, until Speak shows it.
            TalkLabel.transform.localScale = Vector3.zero;
            TalkTween.enabled = false;
            bloodSlider = bloodSliderObj.GetComponentInChildren<UISlider>();
        }

        if(null != lbSkillName)
        {
            if (monsterInfo.SkillId > 0)
            {
                lbSkillName.text = Localization.Get("Skill" + monsterInfo.SkillId);
            }
            else
            {
                lbSkillName.text = string.Empty;
            }
        }

        // Random.Range with int bounds excludes the maximum, so the idle animation index is 0 or
        // 1.
        int aniIndex = UnityEngine.Random.Range(0, 2);
        AnimatorCom.SetInteger("IdleRandom", aniIndex);

        StaticFuns.MonsterInit(monsterInfo.SkillId, this.gameObject);

        AClientApis.CreatedNewMonster(monsterInfo);

        // Bosses always speak on spawn; other monsters speak only through the 1-in-10 roll in
        // Speak.
        Speak(TalkType.Birth, monsterType != ENUM_MonsterType.BOSS);
    }

    void OnCollisionEnter(Collision collision)
    {
        // Dead monsters ignore further hits while their pooled object waits to be recycled.
        if(curHP<=0){
            return;
        }

        if (null == collision.gameObject)
            return;

        GoldEntity goldEntity = collision.gameObject.GetComponent<GoldEntity>();
        if (null == goldEntity)
            return;
        // Each gold object does damage at most once; the flag is set after the damage so a second
        // contact is ignored.
        if (goldEntity.hadAttacked)
            return;
        
        Speak(TalkType.Beat, true);

        ReduceBlood(goldEntity.GoldTypeAtkNum());

        goldEntity.hadAttacked = true;
    }

    public void AttackedByRoleFriend(Transform attcker)
    {
        Speak(Localization.Get("attackByFriend"),3);
        // Always takes 30% of max HP per call, e.g. 300 from a 1000-HP monster, so any monster
        // dies in at most four such calls.
        ReduceBlood(maxHP * 0.3f);
    }

    /// <summary>
    /// Coroutine: waits delayTime, then deals twice the player's RealATK.
    /// </summary>
    public IEnumerator AttackedByEffct(float delayTime = 0,string speakWords = null, Transform attcker = null)
    {
        yield return new WaitForSeconds(delayTime);
        //等待中已被打死
        if (curHP <= 0)
        {
            yield break;
        }
        if (!string.IsNullOrEmpty(speakWords))
        {
            Speak(speakWords, 3);
        }
        float damage = AGameClient.Instance.myAvatar.RealATK * 2;

        // A hit from this path never kills a non-boss. At curHP 50 with damage 80, the damage is
        // cut to 49 and 1 HP is left; at curHP 0.5 the damage is 0.4 and 0.1 HP is left. Only
        // bosses can die from it.
        if (curHP - damage <= 0)
        {
            if (this.monsterType != ENUM_MonsterType.BOSS)
            {
                if (curHP > 1)
                {
                    damage = curHP - 1;
                }
                else
                {
                    damage = curHP - 0.1f;
                }
            }
        }
        ReduceBlood(damage);
    }

    void ReCoverRotate() 
    {
        transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    public void ReduceBlood(float damage)
    {
        // While speed-up or boss-fail is active, every damage source does nothing, including the
        // death path.
        if (StaticFuns.ZhuanTai.isSpeedUp || StaticFuns.isBossFail)
            return;

        // A shielded monster returns before PlayBeat and before the HP change, so it plays only
        // the shield sound.
        if (CheackSelfSkillInfoFirst())
        {
            AudioManager.Instance.PlayAudio("Music/hudun", AudioType.SOUND, this.gameObject, false, 0.6f);
            return;
        }

        PlayBeat();

        curHP -= damage;
        // HP is clamped at 0 so the stored fraction and the slider never go negative.
        if (curHP < 0)
        {
            curHP = 0;
        }
        float per = curHP / maxHP;

        // The fraction is saved before the mid-damage skill check and before any death handling,
        // so later readers see the updated value.
        monsterInfo.hpPercentage = per;

        CheackSelfSkillInfoMiddle();

        if (curHP <= 0)
        {
            PlayDeath();
            AGameClient.Instance.myAvatar.KilledMonsterCount++;
            

            switch (monsterType)
            {
                case ENUM_MonsterType.NORMAL:
                    StaticFuns.NormalMonsterDropOut(this);
                    break;
                case ENUM_MonsterType.LEVELTAG:
                    StaticFuns.JYMonsterDropOut(this);
                    break;
                case ENUM_MonsterType.BOX:
                    StaticFuns.ActivityBoxDropOut();
                    // Box and boss kills slow time to 0.3; the second argument is passed to
                    // TimeScaleMgr.
                    TimeScaleMgr.Instance.SetTimeScale(0.3f, 1f);
                    break;
                case ENUM_MonsterType.BOSS:
                    StaticFuns.BossDirectReward();
                    StaticFuns.BossDropOut(this);

                    // A boss kill resets the player's per-level gold rain count and, further down,
                    // the chapter rain and snow counters.
                    AGameClient.Instance.myAvatar.GoldRainCurLevelNum = 0;

                    // Each guide starts only on its own map level (2, 4 or 8) and only if that
                    // guide is not finished.
                    if (GuideMgr.Instance != null && AClientApis.MapCompt.Level == 2 && !GuideMgr.Instance.isGuideFinish("Guide_ItemUse"))
                    {
                        GuideMgr.Instance.ItemUseGuide();
                    }

                    if (GuideMgr.Instance != null && AClientApis.MapCompt.Level == 4 && !GuideMgr.Instance.isGuideFinish("Guide_fenxiang"))
                    {
                        GuideMgr.Instance.VedioGuide();
                    }

                    if (GuideMgr.Instance != null && AClientApis.MapCompt.Level == 8 && !GuideMgr.Instance.isGuideFinish("Guide_Yaojiang"))
                    {
                        GuideMgr.Instance.YaojiangGuide();
                    }

                    TimeScaleMgr.Instance.SetTimeScale(0.3f, 1f);
                    if (null != UI_Gold.Instance)
                    {
                        UI_Gold.Instance.ShowTopTips(Localization.Get("KilledBoss"), 1);

                        UI_Gold.Instance.PlayAudioDelay("Music/victor",1,1.5f);
                    }

                    // On map levels 1–10, a boss kill also shows the new-monster unlock prefab
                    // above the bottom UI.
                    if (AGameClient.Instance.mapComponent.Level <= 10)
                    {
                        if (null != UI_Gold.Instance)
                        {
                            GameObject prefab = ObjPools.GetUIInstanceByName("P_NewMonsterUnlock");
                            prefab.transform.parent = UI_Gold.Instance.mTrBottom.transform;
                            prefab.transform.localPosition = new Vector3(0, 500, 0);
                            prefab.SetActive(true);
                        }
                    }
                    AGameClient.Instance.myAvatar.curChapterRainCount = AGameClient.Instance.myAvatar.curChapterSnowCount = 0;
                    break;
            }
            // After the drops, the kill is reported, the level checks whether to advance, the
            // monster is recycled, and only then are skill effects on other monsters undone.
            MBoxCollider.enabled = false;

            AClientApis.KilledMonster(monsterInfo);

            Level_Normal.Instance.CheckIfNextLevel();


            OnMonsterRecycle();

            CheackSelfSkillInfoLast();
        }
    }

    /// <summary>
    /// per is a fraction of max HP: with maxHP 1000, curHP 300 and per 0.2, HP becomes 500 and the
    /// stored fraction 0.5; both are capped at full.
    /// </summary>
    public void AddMonsterHP(float per)
    {
        float next = per + curHP / maxHP;
        curHP = maxHP * per + curHP;
        if (curHP > maxHP)
        {
            curHP = maxHP;
        }
        monsterInfo.hpPercentage = next > 1 ? 1 : next;
    }

    /// <summary>
    /// Strips skill-related components and hands the attached UI and effect objects back to their
    /// pools right away; the monster object itself goes back to the pool two seconds later through
    /// Invoke_Recycle.
    /// </summary>
    public void OnMonsterRecycle()
    {
        MBoxCollider.enabled = false;
        Skill_Base skInstance = this.gameObject.GetComponent<Skill_Base>();

        if (skInstance != null)
        {
            // The Protege skill removes its effects, and the jump skill removes its position tween
            // and jump logic, before the skill component is destroyed.
            if (skInstance.ME.monsterInfo.SkillId == (int)ENUM_MonsteSkill.Protege)//佑护怪
            {
                Skill_Protege sk = (Skill_Protege)skInstance;
                sk.DestroyAllEff();
            }

            if (skInstance.ME.monsterInfo.SkillId == (int)ENUM_MonsteSkill.MonsterJump)//跳跳
            {
                TweenPosition tween = skInstance.ME.gameObject.GetComponent<TweenPosition>();

                if (tween != null)
                    Destroy(tween);
                MonsterJumpLogic mjl = skInstance.ME.gameObject.GetComponent<MonsterJumpLogic>();

                if (mjl != null)
                    Destroy(mjl);
            }

            Destroy(skInstance);
        }

        TweenScale ts = this.gameObject.GetComponent<TweenScale>();
        // A scale tween left on the object would change the scale when the pooled monster is used
        // again.
        if (ts != null)
            Destroy(ts);

        Invoke("Invoke_Recycle", 2);

        if (bloodSliderObj != null)
        {
            ObjPools.AddInstance(bloodSliderObj.name, bloodSliderObj, ENUM_RECYCLETYPE.UI);//头顶slider
        }

        if (levelTagObj != null)
        {
            ObjPools.AddInstance(levelTagObj.name, levelTagObj, ENUM_RECYCLETYPE.Effect);
        }

        if (doSkilledEffectObj != null && doSkilledEffectObj.activeSelf)
        {
            ObjPools.AddInstance(doSkilledEffectObj.name, doSkilledEffectObj, ENUM_RECYCLETYPE.Effect);  
        }
    }
    
    protected virtual void Invoke_Recycle()
    {
        // Before the object goes back to the pool, pending Invokes and running coroutines such as
        // AttackedByEffct are stopped so they cannot act on it.
        CancelInvoke();
        StopAllCoroutines();
        ObjPools.AddInstance(this.gameObject.name, this.gameObject, ENUM_RECYCLETYPE.Monster);
    }

    public void Speak(TalkType type, bool r = true)
    {
        #region 设置怪物随机说话
        // With r true, Range(0, 10) gives 0–9 and only 2 continues, so the monster speaks about
        // one time in ten.
        if (r)
        {
            var randomCount = UnityEngine.Random.Range(0, 10);
            if (randomCount != 2)
            {
                return;
            }
        }
        #endregion

        string talk = string.Empty;
        switch (type)
        {
            case TalkType.Birth:
                talk = monsterModel.birthTalk;
                break;
            case TalkType.Angry:
                talk = monsterModel.angryTalk;
                break;
            case TalkType.Beat:
                talk = monsterModel.beatTalk;
                break;
            case TalkType.Confuse:
                talk = monsterModel.confuseTalk;
                break;
            case TalkType.Laugh:
                talk = monsterModel.laughTalk;
                break;
            case TalkType.BossFail:
                talk = Localization.Get("BossFail");
                break;
        }
        // The talk string is split into choices and one is picked at random; if no choices come
        // back, an empty string is passed to base.Speak.
        string[] arr = StaticFuns.GetStringArrFromStr(talk);
        string val = string.Empty;
        int count = arr.Length;
        if (count > 0)
        {
            int index = UnityEngine.Random.Range(0, arr.Length);
            val = arr[index];
        }
        base.Speak(val, 3);
    }

    void Update()
    {
        if (null != bloodSlider)
        {
            // Moves the slider toward the real HP fraction by deltaTime×10 of the gap each frame
            // (about 17% at 60 fps), so the bar slides instead of jumping.
            bloodSlider.value = Mathf.Lerp(bloodSlider.value, curHP / maxHP, Time.deltaTime * 10);
            // Bar colour: green above 0.7, yellow above 0.4 up to 0.7, and red at 0.4 or below.
            if (bloodSlider.value > 0.7)
            {
                bloodSlider.foregroundWidget.color = Color.green;
            }
            else if(bloodSlider.value > 0.4 && bloodSlider.value <= 0.7)
            {
                bloodSlider.foregroundWidget.color = Color.yellow;
            }
            else
            {
                bloodSlider.foregroundWidget.color = Color.red;
            }
        }
    }
    
    /// <summary>
    /// Records an applied skill once. A lastTime of -1 keeps it until something removes it;
    /// otherwise it is removed through StaticFuns.RemoveBeDoSkill after lastTime seconds.
    /// </summary>
    public override IEnumerator beDoSkill(GameObject effectObj,int skillId,float lastTime = -1)
    {
        doSkilledEffectObj = effectObj;

        if (!monsterInfo.beDoSkillList.Contains(skillId))
        {
            monsterInfo.beDoSkillList.Add(skillId);
        }

        if (lastTime == -1)
        {
            yield break;
        }

        yield return new WaitForSeconds(lastTime);

        if (this.gameObject != null && monsterInfo != null)
        {
            StaticFuns.RemoveBeDoSkill(this, skillId);
        }
    }

    #region 检查自身状态信息
    /// <summary>
    /// Returns true when the monster must take no damage: either its own skill is Protege, or
    /// another monster has applied CreateProtect to it. Both cases also make it speak the
    /// invincible line.
    /// </summary>
    public bool CheackSelfSkillInfoFirst()//第一个加金币之前检查场上怪物状况
    {
        ENUM_MonsteSkill skillId = (ENUM_MonsteSkill)monsterInfo.SkillId;

        switch (skillId)
        {
            case ENUM_MonsteSkill.Protege://当前是无敌怪
                Speak(Localization.Get("InvincibleMonsterSpeack"), 3);
                return true;
        }

        for (int i = 0; i < monsterInfo.beDoSkillList.Count; i++)
        {
            skillId = (ENUM_MonsteSkill)monsterInfo.beDoSkillList[i];
            switch (skillId)
            {
                case ENUM_MonsteSkill.CreateProtect://被投保护盾的怪物 同上
                    Speak(Localization.Get("InvincibleMonsterSpeack"), 3);
                    return true;
            }
        }

        return false;
    }


    /// <summary>
    /// For each applied Protege entry, there is a 50% chance the monster says the protected line
    /// after taking damage.
    /// </summary>
    public void CheackSelfSkillInfoMiddle()//加完金币之后检查场上怪物状况
    {
        for (int i = 0; i < monsterInfo.beDoSkillList.Count; i++)
        {
            ENUM_MonsteSkill skillId = (ENUM_MonsteSkill)monsterInfo.beDoSkillList[i];
            switch (skillId)
            {
                case ENUM_MonsteSkill.Protege://被投无敌怪技能
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        Speak(Localization.Get("ProtectMonsterSpeack"), 3);
                    }
                    break;
            }
        }
    }

    //根据自身数据信息对场景怪处理
    public void CheackSelfSkillInfoLast()//当场上怪被杀死之后
    {
        // When a monster with the shrink or grow skill dies, that effect is removed from every
        // living monster; when a jumping monster dies, its tween is removed and it snaps back to
        // its anchor.
        switch ((ENUM_MonsteSkill)monsterInfo.SkillId)
        {
            case ENUM_MonsteSkill.MonsterSmall://变小的怪死后，场上其他怪恢复
                System.Collections.Generic.List<MonsterEntity> aliveMonsterList = new System.Collections.Generic.List<MonsterEntity>();
                aliveMonsterList = StaticFuns.GetAllLifeMonster();
                for (int i = 0; i < aliveMonsterList.Count; i++)
                {
                    StaticFuns.RemoveBeDoSkill(aliveMonsterList[i], (int)ENUM_MonsteSkill.SkillSmallMonster);
                }
                break;
            case ENUM_MonsteSkill.MonsterBig://变大的怪死后 场上其他怪恢复
                
                System.Collections.Generic.List<MonsterEntity> aliveMonsterList1 = new System.Collections.Generic.List<MonsterEntity>();
                aliveMonsterList1 = StaticFuns.GetAllLifeMonster();
                for (int i = 0; i < aliveMonsterList1.Count; i++)
                {
                    StaticFuns.RemoveBeDoSkill(aliveMonsterList1[i], (int)ENUM_MonsteSkill.SkillBigMonster);
                }
                break;
            case ENUM_MonsteSkill.MonsterJump:
                TweenPosition tween = this.gameObject.GetComponent<TweenPosition>();
                if (null != tween)
                {
                    this.gameObject.transform.localPosition = Vector3.zero;
                    Destroy(tween);
                }
                break;
        }

        for (int i = 0; i < monsterInfo.beDoSkillList.Count; i++)
        {
            ENUM_MonsteSkill skillId = (ENUM_MonsteSkill)monsterInfo.beDoSkillList[i];
            switch (skillId)
            { 
                //减少其他佑护怪物的数量
                case ENUM_MonsteSkill.Protege:
                    // Dying while protected tells each Protege monster to lower its protected
                    // count; a monster whose skill component is missing has its SkillId set to -1
                    // instead.
                    List<MonsterEntity> protects = StaticFuns.GetMonsterBySkillId((int)ENUM_MonsteSkill.Protege);
                    for (int j = 0; j < protects.Count; j++)
                    {
                        Skill_Protege skill = protects[j].GetComponent<Skill_Protege>();
                        if (skill == null)
                        {
                            protects[j].monsterInfo.SkillId = -1;
                        }
                        else
                        {
                            skill.ProtectNumToReduce(this);
                        }
                    }
                    break;
            }
        }
    }
    #endregion

    #region TweenScale
    /// <summary>
    /// Forward mode scales from the current scale to scale×para, and does nothing if a scale tween
    /// already exists, so effects do not stack; reverse mode plays the existing tween back.
    /// </summary>
    public void MonsterScaleLogic(float para, bool isRever = false, float durTime = 0f, float delayTime = 0f)
    {
        TweenScale ts = null;

        if (!isRever)
        {
            if (null != this.gameObject.GetComponent<TweenScale>())
            {
                return;
            }

            ts = this.gameObject.AddComponent<TweenScale>();

            ts.from = this.transform.localScale;
            ts.to = this.transform.localScale * para;
            ts.duration = durTime;
            ts.delay = delayTime;
            ts.ResetToBeginning();
            ts.PlayForward();

            //佑护怪
            if (monsterInfo.SkillId == (int)ENUM_MonsteSkill.Protege)
            {
                // Protege laser children have their positions scaled by para too, so they stay in
                // line with the resized body.
                ProtegeLasterLogic[] p = monsterPoint.GetComponentsInChildren<ProtegeLasterLogic>();
                for (int i = 0; i < p.Length; i++)
                {
                    TweenPosition tp = p[i].GetComponent<TweenPosition>();

                    if (tp == null) tp = p[i].gameObject.AddComponent<TweenPosition>();

                    tp.from = p[i].transform.localPosition;
                    tp.to = p[i].transform.localPosition * para;
                    tp.duration = durTime;
                    tp.delay = delayTime;
                    tp.ResetToBeginning();
                    tp.PlayForward();
                }
            }
        }
        else
        {
            ts = this.gameObject.GetComponent<TweenScale>();
            if (null != ts)
            {
                ts.PlayReverse();
            }
            if (monsterInfo.SkillId == (int)ENUM_MonsteSkill.Protege)
            {
                ProtegeLasterLogic[] p = monsterPoint.GetComponentsInChildren<ProtegeLasterLogic>();
                for (int i = 0; i < p.Length; i++)
                {
                    TweenPosition tp = p[i].GetComponent<TweenPosition>();

                    if (tp != null)
                        tp.PlayReverse();
                }
            }
        }

        if (null != talkObj && null != ts)
        {
            if (!isRever)
            {
                // The bubble anchor moves by (to.x − 1)×400: scale 1 with para 1.5 raises it 200,
                // and the reverse call lowers it by the same amount.
                talkObj.transform.parent.localPosition = new Vector3(talkObj.transform.parent.localPosition.x,
                    talkObj.transform.parent.localPosition.y + (ts.to.x - 1) * 400,
                    talkObj.transform.parent.localPosition.z);
            }
            else
            {
                talkObj.transform.parent.localPosition = new Vector3(talkObj.transform.parent.localPosition.x,
                    talkObj.transform.parent.localPosition.y - (ts.to.x - 1) * 400,
                    talkObj.transform.parent.localPosition.z);
            }
        }
    }
    #endregion
}
