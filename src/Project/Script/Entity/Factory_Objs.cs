/*
 * Builds game objects for the scene. Coins, monsters, blood bars, guide markers, effects and
 * reward boxes come from ObjPools and are switched on, while the hero is instantiated from a
 * loaded prefab instead. Coins and reward boxes are also registered with Data_SceneObjs under
 * their Party so the scene can track them. Building a hero first destroys any existing HeroEntity
 * singleton and clears its reference.
 */
using UnityEngine;
using System;

/// <summary>
/// 对象  生成工厂
/// </summary>
public class Factory_Objs
{
    /// <summary>
    /// 生成 射击 金币
    /// </summary>
    public static GoldEntity CreateShootGold()
    {
        // The coin is registered as Party.Gold, activated and scaled before GoldEntity and
        // GoldSound are added, and the caller gets the GoldEntity to drive it.
        GameObject newGold = ObjPools.GetGoldInstanceByName("Coin");
        Data_SceneObjs.Instance.AddObjToParty(newGold, Party.Gold); //加入管理
        newGold.SetActive(true);
        newGold.transform.localScale = StaticFuns.CoinScole;
        GoldEntity goldEntity=newGold.AddComponent<GoldEntity>();

        newGold.AddComponent<GoldSound>();
        return goldEntity;
    }
    /// <summary>
    /// 生成行走中的 怪物爆出的 金币
    /// </summary>
    public static GameObject CreateThingGold()
    {
        // Unlike CreateShootGold, no components are added here; the caller receives the bare
        // GameObject, already scaled and registered as Party.Gold.
        GameObject newGold = ObjPools.GetGoldInstanceByName("Coin");
        newGold.SetActive(true);
        newGold.transform.localScale = StaticFuns.CoinScole;
        Data_SceneObjs.Instance.AddObjToParty(newGold, Party.Gold); //加入管理;

        return newGold;
    }
	/// <summary>
	/// 根据数据 生成怪物
	/// </summary>
	public static MonsterEntity CreateMosterByData(MonsterInfo monster)
	{
        // The monster's table row supplies the prefab name used as the pool key; the returned
        // MonsterEntity is whatever the pooled object already carries, so GetComponent yields null
        // if it has none.
        MonsterModel monsterData = Excel_Monster.Instance.GetMonsterById(monster.Id);
        GameObject newMonster = ObjPools.GetMonsterInstanceByName(monsterData.prefabName);
        newMonster.SetActive(true);

        MonsterEntity monsterEntity = newMonster.GetComponent<MonsterEntity>();
        return monsterEntity;
	}
    /// <summary>
    /// 根据id 生成角色
    /// </summary>
    public static HeroEntity CreateHeroById(int id)
    {
        // The current hero has its skills cleared and is destroyed before the new one is built;
        // ClearInstance drops the singleton reference, since Destroy only takes effect at the end
        // of the frame.
        if (HeroEntity.Instance != null)
        {
            HeroEntity.Instance.ClearAllBeDoSkill();
            //判断如果是第一个角色
            if (id == 1 && HeroEntity.Instance.hsf != null)
            {
                UI_Gold.Instance.btnYanbao.SetActive(false);
                UI_Gold.Instance.lbYanbaoNum.gameObject.SetActive(false);
            }
            GameObject.Destroy(HeroEntity.Instance.gameObject);
            HeroEntity.Instance.ClearInstance();
        }
        string sPrefabName = string.Empty;

        // Only id 2 picks the magician prefab; ids 1 and 3 and any other value, e.g. 7, fall to
        // Hero_Knight.
        switch (id)
        {
            case 1:
                sPrefabName = "Hero_Knight";
                break;
            case 2:
                sPrefabName = "Hero_Magician";
                break;
            case 3:
                sPrefabName = "Hero_Knight";
                break;
            default:
                sPrefabName = "Hero_Knight";
                break;
        }

        GameObject goOld = ResourcesFactory.Instance.GetHeroResources(sPrefabName);
        GameObject newItemAct = GameObject.Instantiate(goOld) as GameObject;
	    // Removes the string returned by StaticFuns.GetInstanceEndName from the instantiated
	    // object's name.
	    newItemAct.name = newItemAct.name.Replace(StaticFuns.GetInstanceEndName(), string.Empty);
		HeroEntity heroEntiy = newItemAct.AddComponent<HeroEntity>();
		heroEntiy.beatingSound = ResourcesFactory.Instance.GetMusicReources("RoleBeat");
		// Parents the hero under ShootGoldModel and resets its local position, rotation and scale
		// so it sits at that object's origin.
		heroEntiy.transform.parent = StaticFuns.ShootGoldModel.transform;
	    heroEntiy.transform.localPosition = Vector3.zero;
	    heroEntiy.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        heroEntiy.transform.localScale = Vector3.one;

        return heroEntiy;
    }
    /// <summary>
    /// 创建血条
    /// </summary>
    public static GameObject CreateBlood()
    {
        GameObject bloodObj = ObjPools.GetUIInstanceByName("MonsterBlood");
        bloodObj.SetActive(true);

        return bloodObj;
    }

    /// <summary>
    /// 创建
    /// </summary>
    public static GameObject CreateGuideSkillCoin()
    {
        GameObject guideObj = ObjPools.GetUIInstanceByName("GuideSkillCoin");
        guideObj.SetActive(true);

        return guideObj;
    }

    /// <summary>
    /// 创建一个效果
    /// </summary>
    public static GameObject CreateEffect(string effectName,Transform parent=null)
    {
        // When a parent is given, the effect is attached and centered on it; an EffectPlayer is
        // added only if the object lacks one, so a reused object does not gain a second.
        GameObject effectObj = ObjPools.GetEffectInstanceByName(effectName);
        if (parent != null)
        {
            effectObj.transform.parent = parent;
            effectObj.transform.localPosition = Vector3.zero;
        }
        if (effectObj == null) effectObj = ObjPools.GetEffectInstanceByName(effectName);
        if (effectObj.GetComponent<EffectPlayer>() == null) effectObj.AddComponent<EffectPlayer>();
        return effectObj;
    }

	/// <summary>
	/// 创建宝箱
	/// </summary>
	public static GameObject CreateRewardBox(ENUM_BoxType type,SourceType stype = SourceType.Default)
	{
        // The pool key comes from the box type; the box is activated with its velocity zeroed so
        // it does not keep earlier motion, then registered as Party.Gift.
        GameObject rewardObj = ObjPools.GetOtherInstanceByName(StaticFuns.GetBoxRewardNameByType(type));
        rewardObj.SetActive(true);
        rewardObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
	    Data_SceneObjs.Instance.AddObjToParty(rewardObj, Party.Gift);
	    RewardBox rewardBox = rewardObj.GetComponent<RewardBox>();
		// The source type is recorded only when the object carries a RewardBox; otherwise the
		// stype argument has no effect.
		if(rewardBox != null)
		{
			rewardBox.stype = stype;
		}
	    return rewardObj;
	}
}
