/*
 * Drives a reward wheel. Each AddReward call queues a reward type and, unless a spin is already
 * showing, lowers the wheel with sound, colour flashing and UI prompts. The wheel then waits for
 * DoRealReward, which spins it so the oldest queued type lands in front, shows and grants that
 * reward and raises the wheel. With auto-up on, a five-second timeout in ResetCover may come first
 * and discard the oldest entry ungranted. isCreatingReward keeps a second lowering from starting,
 * and mRecordNum counts timeouts to decide when the hand hint appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class RewardCircle : MonoBehaviour {

    public AutoChangeColor autoChangeColor;
    public TweenPosition tweenP;
    public TweenScale[] tss;
    public TweenScale cover;

    /// <summary>
    /// Set while the wheel is lowered; StartGoDown returns early while it is true, so rewards added
    /// then only wait in rewardList.
    /// </summary>
    public bool isCreatingReward = false;

    //奖励列表
    public List<int> rewardList = new List<int>();

    /// <summary>
    /// Counts timeouts since the last granted spin: ResetCover raises it, DoRealReward clears it,
    /// and at 3 or more StartGoDown shows the hand hint.
    /// </summary>
    private int mRecordNum = 0;

    // Use this for initialization
    void Start ()
    {
        autoChangeColor.enabled = false;
        autoChangeColor.SetOriginalColor(new Color(1, 0.785f, 0, 0.8f));
    }

    void OnDestroy ()
    {
        // Empties the position tween's onFinished callback list when this component is destroyed.
        tweenP.onFinished.Clear();
    }

    public void AddReward(ENUM_RewardType type, bool isAutoUp = true)
    {
        // The type is queued before the guard in StartGoDown, so it is kept even when no new
        // lowering starts.
        rewardList.Add((int)type);

        StartGoDown(isAutoUp);
    }

    /// <summary>
    /// 开始下降
    /// </summary>
    /// <param name="isAutoUp"></param>
    private void StartGoDown(bool isAutoUp)
    {
        if (isCreatingReward)
        {
            return;
        }

        isCreatingReward = true;

        autoChangeColor.enabled = true;

        if (UI_Gold.Instance != null)
        {
            // Rewinds the top UI tween before playing, so it animates from its start even if it
            // was part-way through.
            UI_Gold.Instance.topObjTw.ResetToBeginning();
            UI_Gold.Instance.topObjTw.PlayForward();

            UI_Gold.Instance.tsRewardZhuanpan.enabled = true;

            if (mRecordNum >= 3)  //第四次转盘开始提示
            {
                UI_Gold.Instance.mHandMove.isRightAndLeft = true;
                UI_Gold.Instance.mHandMove.gameObject.SetActive(true);
            }
        }

        AudioManager.Instance.PlayAudio("Music/zhuanpan1", AudioType.SOUND, null);

        // Lowers the wheel; Recover plays this tween in reverse to raise it.
        tweenP.PlayForward();

        if (isAutoUp)
        {
            // Timeout: if no spin has begun within 5 s, ResetCover drops the oldest reward
            // ungranted; RealGiveReward cancels this call.
            Invoke("ResetCover", 5f);
        }
    }

    /// <summary>
    /// 执行奖励
    /// </summary>
    public void DoRealReward(bool left)
    {
        autoChangeColor.enabled = false;
        // A granted spin resets the avatar's ZhuanPanCount and the timeout counter, then rebuilds
        // the label from the new count.
        AGameClient.Instance.myAvatar.ZhuanPanCount = 0;
        mRecordNum = 0;
        if (UI_Gold.Instance != null)
        {
            UI_Gold.Instance.tsRewardZhuanpan.transform.localScale = Vector3.one;
            UI_Gold.Instance.tsRewardZhuanpan.enabled = false;
            UI_Gold.Instance.lbRewardZhuanpan.text = Localization.Get("RewardCircle") + AGameClient.Instance.myAvatar.ZhuanPanCount;
            if (UI_Gold.Instance.mHandMove.gameObject.activeSelf)
            {
                UI_Gold.Instance.mHandMove.gameObject.SetActive(false);
            }
        }
        StartCoroutine(RealGiveReward(left));
    }

    /// <summary>
    /// 发放奖励
    /// </summary>
    private IEnumerator RealGiveReward(bool left = true)
    {
        isCreatingReward = false;
        // Cancelling here keeps the timeout from removing the entry this coroutine is about to
        // grant.
        CancelInvoke("ResetCover");
        AudioManager.Instance.PlayAudio("Music/zhuanpan2", AudioType.SOUND, null);
        // Always the oldest queued entry; an empty rewardList makes this index throw.
        ENUM_RewardType curType = (ENUM_RewardType)rewardList[0];
        // Stops any earlier tween on this transform so the new relative turn starts from the
        // current angle.
        HOTween.Kill(transform);
        TweenParms ShortParms = new TweenParms();
        float shouldRotate = 0;
        float curRotateY = this.transform.localRotation.eulerAngles.y;
        // Both branches make a relative turn that ends at (int)curType * 22.5 degrees. Left is
        // over one full turn, right about two turns the other way. Example, type 3 at Y 10: left
        // 360 + (67.5 - 10) = 417.5 ends at 427.5, that is 67.5; right 57.5 - 720 = -662.5 ends at
        // -652.5, also 67.5.
        if (left)
        {
            shouldRotate = 360 + ((int)curType * 22.5f - curRotateY);
        }
        else
        {
            shouldRotate = -(360 - ((int)curType * 22.5f - curRotateY)) - 360;
        }
        // The final true makes the rotation relative to the current one, which the angles above
        // rely on.
        ShortParms.Prop("rotation", new Vector3(0f, shouldRotate, 0f), true);
        ShortParms.Ease(EaseType.EaseInOutQuad);

        HOTween.To(this.transform, 5f, ShortParms);

        // Matches the 5 s spin, so the highlight starts once the wheel stops.
        yield return new WaitForSeconds(5f);
        // tss is indexed by the enum value, so it needs an entry for every reward type that can be
        // queued.
        tss[(int)curType].PlayForward();
        cover.PlayForward();

        // The label appears two units below the wheel's world position.
        Vector3 rP = this.transform.position - new Vector3(0, 2, 0);

        switch (curType)
        {
            case ENUM_RewardType.OneFireHit:
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateRewardCircleLabTxt(rP, Localization.Get("OneFireHit"));
                }
                break;
            case ENUM_RewardType.OneStormLight:
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateRewardCircleLabTxt(rP, Localization.Get("OneStormLight"));
                }
                break;
            case ENUM_RewardType.AllFireHit:
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateRewardCircleLabTxt(rP, Localization.Get("AllFireHit"));
                }
                break;
            case ENUM_RewardType.AllStormLight:
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateRewardCircleLabTxt(rP, Localization.Get("AllStormLight"));
                }
                break;
            case ENUM_RewardType.Diamond:
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateRewardCircleLabTxt(rP, Localization.Get("DiamondR"));
                }
                break;
            case ENUM_RewardType.GoldBox:
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateRewardCircleLabTxt(rP, Localization.Get("GoldBox"));
                }
                break;
            case ENUM_RewardType.GoldRain:
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateRewardCircleLabTxt(rP, Localization.Get("GoldRain"));
                }
                break;
            case ENUM_RewardType.ItemBox:
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateRewardCircleLabTxt(rP, Localization.Get("ItemBox"));
                }
                break;
            default:
                break;
        }

        // Highlight and label show for 1 s, and the reverse tweens get another 1 s before the
        // reward is applied.
        yield return new WaitForSeconds(1f);

        tss[(int)curType].PlayReverse();
        cover.PlayReverse();

        yield return new WaitForSeconds(1f);
        
        //发送奖励
        switch (curType)
        {
            case ENUM_RewardType.OneFireHit:
                StaticFuns.DoSkillModuleHit(1);
                break;
            case ENUM_RewardType.OneStormLight:
                StaticFuns.DoSkillStormLightHit(1);
                break;
            case ENUM_RewardType.AllFireHit:
                // The single and all variants differ only in the count passed, 1 or 7.
                StaticFuns.DoSkillModuleHit(7);
                break;
            case ENUM_RewardType.AllStormLight:
                StaticFuns.DoSkillStormLightHit(7);
                break;
            case ENUM_RewardType.Diamond:
                StaticFuns.CreateRewardBox(ENUM_BoxType.Diamond, ParamDefs.RewardCircleCreatePoint, SourceType.RewardZhuanpan);
                break;
            case ENUM_RewardType.GoldBox:
                // Box rewards pick one entry at random from their list.
                RandomEnumObj pickedBox = ApiRandom.RandomOne(StaticFuns.GoldEnumBoxList);
                StaticFuns.CreateRewardBox((ENUM_BoxType)pickedBox.EnumType, ParamDefs.RewardCircleCreatePoint, SourceType.RewardZhuanpan);
                break;
            case ENUM_RewardType.GoldRain:
                Level_Normal.Instance.AddGods(new Vector3(0, 10, -7), 10);
                break;
            case ENUM_RewardType.ItemBox:
                RandomEnumObj pickedItem = ApiRandom.RandomOne(StaticFuns.ItemEnumBoxList);
                // A picked VibrateCoin triggers the coin-vibrate skill instead of creating a box.
                if ((ENUM_BoxType)pickedItem.EnumType == ENUM_BoxType.VibrateCoin)
                    StaticFuns.Skill_CoinVibrate();
                else
                    StaticFuns.CreateRewardBox((ENUM_BoxType)pickedItem.EnumType, ParamDefs.RewardCircleCreatePoint, SourceType.RewardZhuanpan);
                break;
            default:
                break;
        }
        // Dequeues only after granting, and Recover runs without reset because DoRealReward
        // already cleared the counter.
        rewardList.RemoveAt(0);
        Recover();
    }

    /// <summary>
    /// 重置
    /// </summary>
    private void ResetCover()
    {
        // Discards the oldest reward without granting it, and resets the counter UI through
        // Recover(true).
        rewardList.RemoveAt(0);
        Recover(true);
        //记录
        mRecordNum++;
    }

    private void Recover (bool reset = false)
    {
        // Hides the hint on both the timeout path and the granted path.
        if (UI_Gold.Instance.mHandMove.gameObject.activeSelf)
        {
            UI_Gold.Instance.mHandMove.gameObject.SetActive(false);
        }
        autoChangeColor.enabled = false;
        isCreatingReward = false;

        if (reset)
        {
            AGameClient.Instance.myAvatar.ZhuanPanCount = 0;

            if (UI_Gold.Instance != null)
            {
                UI_Gold.Instance.tsRewardZhuanpan.transform.localScale = Vector3.one;
                UI_Gold.Instance.tsRewardZhuanpan.enabled = false;
                UI_Gold.Instance.lbRewardZhuanpan.text = Localization.Get("RewardCircle") + AGameClient.Instance.myAvatar.ZhuanPanCount;
            }
        }

        // Raises the wheel; nothing here starts a spin for entries still in rewardList.
        tweenP.PlayReverse();

        if (UI_Gold.Instance != null)
        {
            UI_Gold.Instance.topObjTw.PlayReverse();
        }
    }
}
