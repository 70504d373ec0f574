/*
 * Shows queued item rewards one at a time as a popup that scales in and moves toward the matching
 * main UI element, then credits the item. AddShowItem queues an id and count, StartRewardAni shows
 * the front entry, and MoveOver hides it, credits and removes that entry, then starts the next.
 * Instance is set in Start and cleared on destroy, so it is null before Start runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BossRewardAniLogic : MonoBehaviour
{
    //单例;
    private static BossRewardAniLogic _instance;

    public GameObject BossRewardParent;//奖励物品动画
    public UISprite BossRewardIcon;//奖励物icon
    public UILabel BossRewardNum;//奖励物数量

    /// <summary>
    /// Each entry is a one-pair dictionary of item id to count, used as a first-in-first-out queue;
    /// index 0 is the reward being shown.
    /// </summary>
    public List<Dictionary<int, int>> ListItem = new List<Dictionary<int, int>>();

    public static BossRewardAniLogic Instance
    {
        get
        {
            return _instance;
        }
    }
    void Start()
    {
        _instance = this;
        BossRewardParent.gameObject.SetActive(false);
    }
    void OnDestroy()
    {
        _instance = null;
    }
    public void AddShowItem(int id, int num)
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        dic.Add(id, num);
        ListItem.Add(dic);
    }
    public void StartRewardAni()
    {
        // Returns when nothing is queued or a popup is already visible, so calls made during an
        // animation only leave items queued for MoveOver to pick up. Example: two AddShowItem
        // calls then StartRewardAni show the first; MoveOver credits it and starts the second.
        if (ListItem.Count <= 0 || BossRewardParent.activeSelf) return;
        //播放音效;
        AudioManager.Instance.PlayAudio("Music/GetItem", AudioType.SOUND, null,false, 1f, false);

        BossRewardParent.transform.localScale = Vector3.zero;
        var dic = ListItem[0].First();
        TweenScale[] tsArr = BossRewardParent.GetComponents<TweenScale>();
        // Every TweenScale on the popup is rewound and replayed, from the last component to the
        // first.
        for (int index = tsArr.Length - 1; index >= 0; index--)
        {
            tsArr[index].ResetToBeginning();
            tsArr[index].PlayForward();
        }
        BossRewardIcon.spriteName = StaticFuns.GetItemSpNameById(dic.Key);
        // Ids 10001 and 10002 get a localized label before the count; any other id shows the count
        // alone.
        if (dic.Key == 10001)
        {
            BossRewardNum.text = Localization.Get("showOffCoinTxt") + dic.Value.ToString();
        }
        else if (dic.Key == 10002)
        {
            BossRewardNum.text = Localization.Get("VipCoinTxt") + dic.Value.ToString();
        }
        else
        {
            BossRewardNum.text = dic.Value.ToString();
        }
        BossRewardParent.SetActive(true);
        GameObject mainObject = StaticFuns.GetMainUIGoByItemId(dic.Key);

        //动画参数;
        TweenPosition tp = BossRewardParent.GetComponent<TweenPosition>();
        tp.from = Vector3.zero;
        // Without a main UI target the tween ends at the origin, so the popup scales in place
        // without moving.
        if (mainObject == null)
        {
            tp.to = Vector3.zero;
        }
        else
        {
            // The target's world position is converted into the local space of this object's
            // parent to serve as the tween's end point.
            tp.to = transform.parent.InverseTransformPoint(mainObject.transform.position);
        }
        tp.ResetToBeginning();
        
        tp.PlayForward();   

    }

    public void MoveOver()
    {
        BossRewardParent.SetActive(false);
        BossRewardParent.transform.localScale = Vector3.zero;
        // An entry must be queued, since ListItem[0] throws on an empty list; the entry is
        // credited before it is removed.
        var dic = ListItem[0].First();
        StaticFuns.AddItemById(dic, true);

        ListItem.RemoveAt(0);
        if (ListItem.Count > 0)
        {
            StartRewardAni();
        }
    }
}
