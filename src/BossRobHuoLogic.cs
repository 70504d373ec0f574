/*
 * Runs on a fire-wall effect that slides in and knocks a random share of the scene's gold and gift
 * items toward the boss. Start plays the attached TweenPosition from its start and picks the
 * targets once. The share grows as the player's level rises against the level's base blood.
 * OnTriggerEnter then handles each picked item the first time the effect touches it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Holoville.HOTween;

public class BossRobHuoLogic : MonoBehaviour
{
    TweenPosition mTp;
    List<GameObject> mlistAllItem = new List<GameObject>();
    List<GameObject> mlistDestroyItem = new List<GameObject>();
	void Start () {
        mTp = GetComponent<TweenPosition>();
        mTp.ResetToBeginning();
        mTp.PlayForward();
        GetRandomItem();
	}
    /// <summary>
    /// Picks the targets from the Gold and Gift children present at this moment; items spawned
    /// later are never picked.
    /// </summary>
    void GetRandomItem()
    {
        int iGoldCount = Data_SceneObjs.Instance.GoldTransform.childCount;
        int iGiftCount = Data_SceneObjs.Instance.GiftTransform.childCount;
        int iRemoveCount = 0;
        float Rate = 1;
        int iChapter = AClientApis.GetCurChapter();
        int iTotalBlood = Excel_Base<Excel_Level>.Instance.GetLevelModelByID(iChapter * 2).baseBlood;
        // Worked example: level 10 with baseBlood 30 gives 10*3 >= 30, so Rate is 0.8; with
        // baseBlood 45 only 10*5 >= 45 holds, giving 0.1.
        if (AGameClient.Instance.myAvatar.Level * 3 >= iTotalBlood)
        {
            Rate = 0.8f;
        }else if (AGameClient.Instance.myAvatar.Level * 4 >= iTotalBlood)
        {
            Rate = 0.4f;
        }
        else if (AGameClient.Instance.myAvatar.Level * 5 >= iTotalBlood)
        {
            Rate = 0.1f;
        }
        else
        {
            Rate = 0.03f;
        }
        // Convert.ToInt32 rounds to nearest, so 10 items at 0.03 gives 0 targets and 20 items at
        // 0.8 gives 16.
        iRemoveCount = Convert.ToInt32((iGoldCount + iGiftCount) * Rate);



        for (int i = 0; i < iGoldCount; i++)
        {
            mlistAllItem.Add(Data_SceneObjs.Instance.GoldTransform.GetChild(i).gameObject);
        }
        for (int i = 0; i < iGiftCount; i++)
        {
            mlistAllItem.Add(Data_SceneObjs.Instance.GiftTransform.GetChild(i).gameObject);
        }

        mlistDestroyItem = ApiRandom.GetRandomListFromList(mlistAllItem, iRemoveCount, false);
    }
    void OnTriggerEnter(Collider collider)
    {
        // Removing the item means a second trigger from the same item does nothing.
        if (mlistDestroyItem.Contains(collider.gameObject))
        {
            mlistDestroyItem.Remove(collider.gameObject);
            if (BossRobLogic.Instance != null)
            {
                TweenParms tp = new TweenParms();
                // A single yoyo loop moves the item one way to the boss position over one second,
                // where BossRobLogic's collision handler can return it to the pool.
                tp.Prop("position", BossRobLogic.Instance.transform.position);
                tp.Ease(EaseType.Linear);
                tp.Loops(1, LoopType.Yoyo);
                HOTween.To(collider.transform, 1f, tp);
            }
        }
    }
}
