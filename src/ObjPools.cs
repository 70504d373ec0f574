/*
 * Keeps five name-keyed pools of inactive GameObjects (monster, gold, other, UI, effect), each
 * parented under its own container beneath a singleton root. The Get...ByName methods instantiate
 * one new prefab copy into the pool when a name has no entry, then take the first entry out. A
 * caller therefore always receives an object that has been removed from the pool and is still
 * inactive. AddInstance is the return path. Effect pools are purged after every 30 new effect
 * instantiations, and ClearAllPoolInc destroys the other four pools with staggered delays.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 对象池
/// </summary>
public class ObjPools : MonoBehaviour
{
    Transform mMonsterContainer;
    Transform mGoldContainer;
    Transform mOtherContainer;
    Transform mUIContainer;
    Transform mEffectContainer;
    /// <summary>
    /// Counts effect instantiations made on pool misses since the last effect purge.
    /// </summary>
    int effectCount;

    /// <summary>
    /// 对象池的池
    /// </summary>
    private Dictionary<string, List<GameObject>> MonsterInstancePool = new Dictionary<string, List<GameObject>>();
    /// <summary>
    /// Each pool maps an object name to its idle instances, and a key is removed once its list
    /// empties, so a present key normally means at least one object is available.
    /// </summary>
    private Dictionary<string, List<GameObject>> GoldInstancePool = new Dictionary<string, List<GameObject>>();
    private Dictionary<string, List<GameObject>> OtherInstancePool = new Dictionary<string, List<GameObject>>();
    private Dictionary<string, List<GameObject>> UIInstancePool = new Dictionary<string, List<GameObject>>();
    private Dictionary<string, List<GameObject>> EffectInstancePool = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// MonoInstancePool._ObjPools
    /// </summary>
    static ObjPools SelfInstance
    {
        get { return MonoInstancePool.getInstance<ObjPools>(false, "_ObjPools"); }
    }

    void Awake()
    {
        // Places the pool root at 10000 on every axis, away from the scene content.
        this.transform.position = new Vector3(10000, 10000, 10000);
    }

    private void OnDestroy()
    {
        MonsterInstancePool.Clear();
    }


    /// <summary>
    /// 怪物容器
    /// </summary>
    Transform MonsterContainer
    {
        get
        {
            // The container is built on first access and rebuilt if it was destroyed, because
            // Unity's == null is true for destroyed objects.
            if (mMonsterContainer == null)
            {
                mMonsterContainer = new GameObject("MonsterObjs").transform;
                mMonsterContainer.transform.parent = SelfInstance.transform;
            }
            return mMonsterContainer;
        }
    }
    /// <summary>
    /// 金币容器
    /// </summary>
    public Transform GoldContainer
    {
        get
        {
            if (mGoldContainer == null)
            {
                mGoldContainer = new GameObject("GoldObjs").transform;
                mGoldContainer.transform.parent = SelfInstance.transform;
            }
            return mGoldContainer;
        }
    }
    /// <summary>
    /// 其他容器
    /// </summary>
    public Transform OtherContainer
    {
        get
        {
            if (mOtherContainer == null)
            {
                mOtherContainer = new GameObject("OtherObjs").transform;
                mOtherContainer.transform.parent = SelfInstance.transform;
            }
            return mOtherContainer;
        }
    }
    /// <summary>
    /// UI容器
    /// </summary>
    public Transform UIContainer
    {
        get
        {
            if (mUIContainer == null)
            {
                // The UI container comes from the "UIObjs" prefab. Its first child becomes the
                // parent of pooled UI, and the depth of the first UIPanel found there is lowered
                // by one.
                GameObject go = ResourcesFactory.Instance.GetOtherReources("UIObjs");
                go = GameObject.Instantiate(go) as GameObject;
                go.transform.parent = SelfInstance.transform;
                go.name = "UIObjs";
                mUIContainer = go.transform.GetChild(0);
                mUIContainer.GetComponentInChildren<UIPanel>().depth--;
            }
            return mUIContainer;
        }
    }
    /// <summary>
    /// 特效容器
    /// </summary>
    public Transform EffectContainer
    {
        get
        {
            if (mEffectContainer == null)
            {
                mEffectContainer = new GameObject("EffectObjs").transform;
                mEffectContainer.transform.parent = SelfInstance.transform;
            }
            return mEffectContainer;
        }
    }

    /// <summary>
    /// 初始化 缓存物体
    /// </summary>
    public static void AddInstance(string objName, GameObject obj, ENUM_RECYCLETYPE recycleType = ENUM_RECYCLETYPE.Other)
    {
        // Every object is deactivated on return, so everything sitting in a pool is inactive.
        obj.SetActive(false);
        switch (recycleType)
        {
            case ENUM_RECYCLETYPE.Monster:
                // Each branch creates the list on first use and logs instead of adding an object
                // already in the list, so one instance is never pooled twice.
                if (!SelfInstance.MonsterInstancePool.ContainsKey(objName))
                {
                    SelfInstance.MonsterInstancePool.Add(objName, new List<GameObject>());
                }
                if (!SelfInstance.MonsterInstancePool[objName].Contains(obj))
                {
                    SelfInstance.MonsterInstancePool[objName].Add(obj);
                    obj.transform.parent = SelfInstance.MonsterContainer;
                }
                else
                {
                    DebugHelper.Log("重复怪物回收!");
                }
                break;
            case ENUM_RECYCLETYPE.Gold:
                if (!SelfInstance.GoldInstancePool.ContainsKey(objName))
                {
                    SelfInstance.GoldInstancePool.Add(objName, new List<GameObject>());
                }
                if (!SelfInstance.GoldInstancePool[objName].Contains(obj))
                {
                    SelfInstance.GoldInstancePool[objName].Add(obj);
                    obj.transform.parent = SelfInstance.GoldContainer;

                    //金币回收 删除属性
                    GoldSound gs = obj.GetComponent<GoldSound>();
                    // Returned coins lose their GoldSound and GoldEntity components, which Destroy
                    // removes at frame end, so a coin taken from the pool carries neither.
                    if (gs != null)
                    {
                        Destroy(gs);
                    }
                    GoldEntity ge = obj.GetComponent<GoldEntity>();
                    if (ge != null)
                    {
                        Destroy(ge);
                    }
                    // Gold objects must have a Rigidbody; otherwise this line throws.
                    obj.GetComponent<Rigidbody>().isKinematic = true;
                }
                else
                {
                    DebugHelper.Log("重复金币回收!");
                }
                break;
            case ENUM_RECYCLETYPE.Other:
                if (!SelfInstance.OtherInstancePool.ContainsKey(objName))
                {
                    SelfInstance.OtherInstancePool.Add(objName, new List<GameObject>());
                }
                if (!SelfInstance.OtherInstancePool[objName].Contains(obj))
                {
                    SelfInstance.OtherInstancePool[objName].Add(obj);
                    obj.transform.parent = SelfInstance.OtherContainer;
                }
                else
                {
                    DebugHelper.Log("重复其他物品回收!");
                }
                break;

            case ENUM_RECYCLETYPE.UI:
                if (!SelfInstance.UIInstancePool.ContainsKey(objName))
                {
                    SelfInstance.UIInstancePool.Add(objName, new List<GameObject>());
                }
                if (!SelfInstance.UIInstancePool[objName].Contains(obj))
                {
                    SelfInstance.UIInstancePool[objName].Add(obj);
                    obj.transform.parent = SelfInstance.UIContainer;
                }
                else
                {
                    DebugHelper.Log("重复UI回收!");
                }
                break;
            case ENUM_RECYCLETYPE.Effect:
                if (!SelfInstance.EffectInstancePool.ContainsKey(objName))
                {
                    SelfInstance.EffectInstancePool.Add(objName, new List<GameObject>());
                }
                if (!SelfInstance.EffectInstancePool[objName].Contains(obj))
                {
                    SelfInstance.EffectInstancePool[objName].Add(obj);
                    obj.transform.parent = SelfInstance.EffectContainer;
                }
                else
                {
                    DebugHelper.Log("重复特效回收!");
                }
                break;
        }
        // Resets the position relative to the new container parent.
        obj.transform.localPosition = Vector3.zero;
    }
    /// <summary>
    /// 获取实例
    /// </summary>
    public static GameObject GetInstance(string objName, Dictionary<string, List<GameObject>> pool)
    {
        // The name must be present with a non-empty list, or the lookup throws. Taking the last
        // entry removes the key: a list of 2 drops to 1, while a list of 1 removes objName
        // altogether.
        GameObject go = pool[objName][0];
        if (pool[objName].Count <= 1)
        {
            pool.Remove(objName);

        }
        else
        {
            pool[objName].RemoveAt(0);
        }
        return go;
    }

    /// <summary>
    /// 获取实例
    /// </summary>
    public static GameObject GetGoldInstanceByName(string objName)
    {
        // On a miss, the new copy is pooled and then immediately taken out again, so the pool for
        // that name stays empty until objects are returned.
        if (!SelfInstance.GoldInstancePool.ContainsKey(objName))
        {

            GameObject obj = ResourcesFactory.Instance.GetOtherReources(objName);
            obj = GameObject.Instantiate(obj) as GameObject;
            // Strips the suffix from StaticFuns.GetInstanceEndName from the copy's name.
            // DestroyLb.Recycle returns objects under gameObject.name, so that name has to match
            // the key used here.
            obj.name = obj.name.Replace(StaticFuns.GetInstanceEndName(), string.Empty);
            AddInstance(objName, obj, ENUM_RECYCLETYPE.Gold);


        }
        return GetInstance(objName, SelfInstance.GoldInstancePool);

    }
    public static GameObject GetOtherInstanceByName(string objName)
    {
        if (!SelfInstance.OtherInstancePool.ContainsKey(objName))
        {
            GameObject obj = ResourcesFactory.Instance.GetOtherReources(objName);
            obj = GameObject.Instantiate(obj) as GameObject;
            obj.name = obj.name.Replace(StaticFuns.GetInstanceEndName(), string.Empty);
            AddInstance(objName, obj, ENUM_RECYCLETYPE.Other);
        }
        return GetInstance(objName, SelfInstance.OtherInstancePool);

    }
    public static GameObject GetUIInstanceByName(string objName)
    {
        if (!SelfInstance.UIInstancePool.ContainsKey(objName))
        {

            GameObject obj = ResourcesFactory.Instance.GetOtherReources(objName);
            obj = GameObject.Instantiate(obj) as GameObject;
            obj.name = obj.name.Replace(StaticFuns.GetInstanceEndName(), string.Empty);
            AddInstance(objName, obj, ENUM_RECYCLETYPE.UI);
        }
        return GetInstance(objName, SelfInstance.UIInstancePool);
    }
    public static GameObject GetEffectInstanceByName(string objName)
    {
        if (SelfInstance.EffectInstancePool.ContainsKey(objName))
        {
            // Pooled effects can be destroyed while waiting, for example by ClearPoolInc's delayed
            // Destroy. Dead entries are dropped, and an emptied list loses its key so that a fresh
            // copy is made below.
            SelfInstance.EffectInstancePool[objName].RemoveAll(removeNull);
            if (SelfInstance.EffectInstancePool[objName].Count == 0)
            {
                SelfInstance.EffectInstancePool.Remove(objName);
            }
        }
        if (!SelfInstance.EffectInstancePool.ContainsKey(objName))
        {
            GameObject obj = ResourcesFactory.Instance.GetEffectReources(objName);
            obj = GameObject.Instantiate(obj) as GameObject;
            obj.name = obj.name.Replace(StaticFuns.GetInstanceEndName(), string.Empty);
            AddInstance(objName, obj, ENUM_RECYCLETYPE.Effect);
            // Only misses count, so reusing pooled effects never advances the purge.
            SelfInstance.effectCount++;
        }
        GameObject go = GetInstance(objName, SelfInstance.EffectInstancePool);
        // On the 30th miss the counter resets and the whole effect pool is destroyed. The object
        // just taken out is already off the list, so the caller keeps it.
        if (SelfInstance.effectCount >= 30)
        {
            SelfInstance.effectCount = 0;
            SelfInstance.ClearPoolInc(SelfInstance.EffectInstancePool);
        }

        return go;
    }
    /// <summary>
    /// Used as a RemoveAll predicate; Unity's == reports destroyed objects as null, so dead entries
    /// match too.
    /// </summary>
    public static bool removeNull(GameObject go)
    {
        if (go == null)
        {
            return true;
        }
        return false;

    }
    public static GameObject GetMonsterInstanceByName(string objName)
    {

        if (!SelfInstance.MonsterInstancePool.ContainsKey(objName))
        {
            GameObject obj = ResourcesFactory.Instance.GetMonsterResources(objName);
            obj = GameObject.Instantiate(obj) as GameObject;
            obj.name = obj.name.Replace(StaticFuns.GetInstanceEndName(), string.Empty);
            AddInstance(objName, obj, ENUM_RECYCLETYPE.Monster);
        }
        return GetInstance(objName, SelfInstance.MonsterInstancePool);

    }

    /// <summary>
    /// 派发怪物实例到对象池
    /// </summary>
    public static void InitPool()
    {

        // Prewarms one instance per monster prefab named by the monster list. Names already pooled
        // are skipped, so repeated ids add nothing.
        List<MonsterInfo> lsMonster = AClientApis.GetMonsterList();

        for (int i = 0; i < lsMonster.Count; i++)
        {
            MonsterModel mm = Excel_Base<Excel_Monster>.Instance.GetMonsterById(lsMonster[i].Id);
            string monsterName = mm.prefabName;

            if (!SelfInstance.MonsterInstancePool.ContainsKey(monsterName))
            {
                GameObject obj = ResourcesFactory.Instance.GetMonsterResources(monsterName);
                obj = GameObject.Instantiate(obj) as GameObject;
                obj.name = obj.name.Replace(StaticFuns.GetInstanceEndName(), string.Empty);
                AddInstance(monsterName, obj, ENUM_RECYCLETYPE.Monster);
            }
        }


        //派发金币
        List<ThingInfo> lsThing = AClientApis.GetThingsInfo();
        for (int i = 0; i < lsThing.Count; i++)
        {
            ThingInfo ti = lsThing[i];
            // Each thing entry with Id 100 adds another "Coin" to the gold pool; there is no
            // ContainsKey check here.
            if (ti.Id == 100)
            {
                string goldName = "Coin";
                GameObject obj = ResourcesFactory.Instance.GetOtherReources(goldName);
                obj = GameObject.Instantiate(obj) as GameObject;
                obj.name = obj.name.Replace(StaticFuns.GetInstanceEndName(), string.Empty);
                AddInstance(goldName, obj, ENUM_RECYCLETYPE.Gold);
            }
        }



    }

    /// <summary>
    /// 回收池
    /// </summary>
    void ClearPoolInc(Dictionary<string, List<GameObject>> dic)
    {
        // Destroys are staggered 0.2 s apart across all keys, so three objects go at 0, 0.2 and
        // 0.4 seconds. The dictionary is cleared at once, so those objects can no longer be handed
        // out while they wait.
        float time = 0;
        List<string> key = dic.Keys.ToList();
        for (int i = 0; i < dic.Count; i++)
        {
            for (int j = 0; j < dic[key[i]].Count; j++)
            {
                Destroy(dic[key[i]][j], time);
                time += 0.2f;
            }
        }
        dic.Clear();
    }
    /// <summary>
    /// 全部回收
    /// </summary>
    public static void ClearAllPoolInc()
    {
        // Covers the monster, gold, other and UI pools. Effects are purged only by the 30-miss
        // rule in GetEffectInstanceByName.
        SelfInstance.ClearPoolInc(SelfInstance.MonsterInstancePool);
        SelfInstance.ClearPoolInc(SelfInstance.GoldInstancePool);
        SelfInstance.ClearPoolInc(SelfInstance.OtherInstancePool);
        SelfInstance.ClearPoolInc(SelfInstance.UIInstancePool);
    }
}
