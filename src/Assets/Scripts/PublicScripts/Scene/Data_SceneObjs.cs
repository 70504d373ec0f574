/*
 * Singleton that groups dynamic scene objects under one child container per party. The first
 * access to a container property creates it as an empty GameObject at local origin. The UI
 * container is different: it is the first child of an instantiated UIObjs resource. AddObjToParty
 * moves an object into its party's container, and GetGolds and GetGifts read back the current
 * children of the gold and gift containers. The instance comes from MonoInstancePool and is
 * cached.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 单例脚本，用于实时管理场景中的所有动态对象
/// 其中UITransform为全局唯一的Object
/// </summary>
public class Data_SceneObjs : MonoBehaviour {
    /// <summary>
    /// Unity's overloaded == also treats a destroyed component as null, so in that case the
    /// instance is fetched again.
    /// </summary>
    static Data_SceneObjs mInstance; public static Data_SceneObjs Instance { 
        get {
            if (mInstance==null)
            {
                mInstance = MonoInstancePool.getInstance<Data_SceneObjs>(notregister: false, classname: "Data_SceneObjs");
            }
            return mInstance;
        } 
    }
    
    Transform mGoldTransform;
    public Transform GoldTransform 
    {
        get
        {
            // The same null check rebuilds the container if it was destroyed, and the other
            // containers behave the same way.
            if (null == mGoldTransform)
            {
                GameObject go = new GameObject("Golds");
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                mGoldTransform = go.transform;
            }

            return mGoldTransform;
        }
    }

    Transform mFriendTransform; 
    Transform FriendTransform 
    {
        get
        {
            if (null == mFriendTransform)
            {
                GameObject go = new GameObject("Friend");
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                mFriendTransform = go.transform;
            }

            return mFriendTransform;
        }
    }

    Transform mEnemyTransform; 
    Transform EnemyTransform 
    {
        get
        {
            if (null == mEnemyTransform)
            {
                GameObject go = new GameObject("Enemy");
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                mEnemyTransform = go.transform;
            }

            return mEnemyTransform;
        }

    }

    Transform mGiftTransform; 
    public Transform GiftTransform 
    {
        get
        {
            if (null == mGiftTransform)
            {
                GameObject go = new GameObject("Gifts");
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                mGiftTransform = go.transform;
            }

            return mGiftTransform;
        }
    }


    Transform mUITransform; 
    Transform UITransform 
    {
        get
        {
            if (null == mUITransform)
            {
                // The loaded prefab is cloned under this object, and only the clone's first child
                // serves as the UI container, so the prefab needs at least one child.
                GameObject UIObjs =  ResourcesFactory.Instance.GetOtherReources("UIObjs");
                UIObjs = (GameObject)Instantiate(UIObjs);

                UIObjs.transform.parent = transform;
                UIObjs.transform.localPosition = Vector3.zero;

                mUITransform = UIObjs.transform.GetChild(0);
            }

            return mUITransform;
        }
    }

    List<GameObject> List_Peoples = new List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	

    /// <summary>
    /// 设置对象是派系
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="party"></param>
    public void AddObjToParty(GameObject obj, Party party)
    {
        // A party with no case here keeps the object's current parent.
        switch (party)
        {
            case Party.Gold:
                obj.transform.parent = GoldTransform;
                break;
            case Party.Gift:
                obj.transform.parent = GiftTransform;
                break;
            case Party.Friend:
                obj.transform.parent = FriendTransform;
                break;
            case Party.Enemy:
                obj.transform.parent = EnemyTransform;
                break;
            case Party.UI:
                obj.transform.parent = UITransform;
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 获取金币
    /// </summary>
    /// <returns></returns>
    public List<Transform> GetGolds()
    {
        // Reading GoldTransform creates the container if it is absent. The returned list is a
        // snapshot taken at call time, so later reparenting does not change it, and an empty
        // container gives an empty list.
        int count = GoldTransform.childCount;
        List<Transform> retsList = new List<Transform>();
        for (int i = 0; i < count; i++)
        {
            Transform chil = GoldTransform.GetChild(i);
            retsList.Add(chil);
        }
        return retsList;
    }

    /// <summary>
    /// 获取所有Gift(奖励箱子)
    /// </summary>
    /// <returns></returns>
    public List<Transform> GetGifts()
    {
        // Works like GetGolds, but for the gift container.
        int count = GiftTransform.childCount;
        List<Transform> retsList = new List<Transform>();
        for (int i = 0; i < count; i++)
        {
            Transform chil = GiftTransform.GetChild(i);
            retsList.Add(chil);
        }
        return retsList;
    }
}
