/*
 * Awards pickups that enter this trigger. A collider tagged Coin yields 1 gold and 1 experience, a
 * floating coin label, a pooled coin and one more unit in the avatar's curChapterEarnedGold. A
 * collider tagged RewardBox is paid out by BoxRewardHandle according to its RewardBox.BoxType and
 * then pooled. The payout runs before pooling because BoxRewardHandle reads the box's component
 * and position. The gold sound plays for any entering collider that has a GameObject, whatever its
 * tag.
 */
using UnityEngine;

/// <summary>
/// 金币精灵的碰撞体
/// </summary>
public class ExpBoxCollider : MonoBehaviour
{
    /// <summary>
    /// Holds the result of the most recent AddExp call; every read follows its own assignment, so
    /// no value carries over between pickups.
    /// </summary>
    private bool canAddExp;
    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject != null)
        {
            if (collider.gameObject.tag == "Coin")
            {
                // Only the label depends on UI_Gold existing; the gold, experience and tally below
                // are granted either way.
                if (UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(collider.transform.position, string.Format(Localization.Get("CoinAdd1"), 1));
                }
                // Hands the coin to ObjPools under its own name with the Gold recycle type; its
                // position is read again below for the experience warning.
                ObjPools.AddInstance(collider.gameObject.name, collider.gameObject, ENUM_RECYCLETYPE.Gold);
                AClientApis.AddGold(1, true);
                AGameClient.Instance.myAvatar.curChapterEarnedGold++;

                // When AddExp returns false, the gold added above still stands and only a
                // CanNotAddExp label is shown at the coin's position.
                canAddExp = AClientApis.AddExp(1);
                if (!canAddExp && UI_Gold.Instance != null)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(collider.gameObject.transform.position, Localization.Get("CanNotAddExp"), true);
                }
            }
            else if (collider.gameObject.tag == "RewardBox")
            {
                // Rewards are applied while the box is still in play, since BoxRewardHandle reads
                // its RewardBox component, GuideGo and position before the box goes to ObjPools
                // with the Other type.
                BoxRewardHandle(collider.gameObject);
                ObjPools.AddInstance(collider.gameObject.name, collider.gameObject, ENUM_RECYCLETYPE.Other);
            }
            // This sits outside both tag checks, so an untagged collider also plays the gold
            // sound.
            AudioManager.Instance.PlayAudio("Music/Gold", AudioType.SOUND,null,false,1,false);
        }
    }

    /// <summary>
    /// Pays out one reward box by its BoxType. Each coin case from Coin1 to Coin10 grants the same
    /// amount of gold and experience, shows labels at the box and adds that amount to
    /// curChapterEarnedGold. For example, Coin5 calls AddGold(5) and AddExp(5), shows a +5 coin
    /// label plus an ExpAdd or CanNotAddExp label, and adds 5 to the tally. Most other cases fire a
    /// StaticFuns effect and grant 1 experience. A GameObject without RewardBox gives nothing here,
    /// though the caller still pools it.
    /// </summary>
    private void BoxRewardHandle(GameObject go)
    {
        RewardBox rb = go.GetComponent<RewardBox>();
        if (rb == null)
        {
            return;
        }

        switch (rb.BoxType)
        {
            //金币
            case ENUM_BoxType.Coin1:
                // Unlike the larger coin cases, Coin1 shows no ExpAdd label on success, and its
                // CanNotAddExp label is created before the coin label.
                AClientApis.AddGold(1, true);
                canAddExp = AClientApis.AddExp(1);
                if (!canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 1));
                AGameClient.Instance.myAvatar.curChapterEarnedGold++;
                break;
            case ENUM_BoxType.Coin2:
                AClientApis.AddGold(2, true);
                canAddExp = AClientApis.AddExp(2);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 2));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 2), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 2;
                break;
            case ENUM_BoxType.Coin3:
                AClientApis.AddGold(3, true);
                canAddExp = AClientApis.AddExp(3);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 3));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 3), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 3;
                break;
            case ENUM_BoxType.Coin4:
                AClientApis.AddGold(4, true);
                canAddExp = AClientApis.AddExp(4);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 4));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 4), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 4;
                break;
            case ENUM_BoxType.Coin5:
                AClientApis.AddGold(5, true);
                canAddExp = AClientApis.AddExp(5);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 5));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 5), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 5;
                break;
            case ENUM_BoxType.Coin6:
                AClientApis.AddGold(6, true);
                canAddExp = AClientApis.AddExp(6);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 6));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 6), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 6;
                break;
            case ENUM_BoxType.Coin8:
                AClientApis.AddGold(8, true);
                canAddExp = AClientApis.AddExp(8);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 8));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 8), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 8;
                break;
            case ENUM_BoxType.Coin10:
                AClientApis.AddGold(10, true);
                canAddExp = AClientApis.AddExp(10);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 10));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 10), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 10;
                break;
            case ENUM_BoxType.Coin20:
                // Coin20 and Coin40 make no AddGold call here. Their gold appears on the label and
                // is passed to BossRewardAniLogic.AddShowItem as item 1 with count 20 or 40 before
                // StartRewardAni. The experience granted is 10 for Coin20 and 15 for Coin40, and
                // the tally rises by the full 20 or 40.
                canAddExp = AClientApis.AddExp(10);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 20));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 10), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }

                BossRewardAniLogic.Instance.AddShowItem(1, 20);
                BossRewardAniLogic.Instance.StartRewardAni();
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 20;
                break;
            case ENUM_BoxType.Coin40:
                canAddExp = AClientApis.AddExp(15);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 40));
                if (canAddExp)
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("ExpAdd"), 15), true);
                }
                else
                {
                    UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, Localization.Get("CanNotAddExp"), true);
                }

                BossRewardAniLogic.Instance.AddShowItem(1, 40);
                BossRewardAniLogic.Instance.StartRewardAni();
                AGameClient.Instance.myAvatar.curChapterEarnedGold += 40;
                break;
            //钻石
            case ENUM_BoxType.Diamond:
                
                // The AddExp result is ignored here, so no CanNotAddExp label appears. The diamond
                // is queued in BossRewardAniLogic as item 8 with count 1 and reported to
                // TalkingDataMgr with the box's stype as text.
                AClientApis.AddExp(1);
                BossRewardAniLogic.Instance.AddShowItem(8, 1);
                BossRewardAniLogic.Instance.StartRewardAni();
                TalkingDataMgr.RewardDiamond(1, rb.stype.ToString());
                break;
            //道具1
            case ENUM_BoxType.PickUp:
                
                // PickUpMonster.Instance is set in its Start and cleared in its OnDestroy. While
                // one is alive, this box is banked as one PickMonster item with no experience
                // instead of calling Skill_PickUpMonster. Otherwise the skill fires now and grants
                // 1 experience.
                if (PickUpMonster.Instance != null)
                {
                    AClientApis.AddItem((int)ENUM_Item.PickMonster, 1);
                }
                else
                {
                    StaticFuns.Skill_PickUpMonster();
                    AClientApis.AddExp(1);
                }
                break;
            //道具2
            case ENUM_BoxType.Push:
                // Each effect box from Push to FireBall calls its StaticFuns effect and grants 1
                // experience, ignoring AddExp's result.
                StaticFuns.Skill_PushBoxLong();
                AClientApis.AddExp(1);
                break;
            //道具3
            case ENUM_BoxType.Rain:
                StaticFuns.DoChangeWeather(StaticFuns.CreateNewMapBuffBySkillID(ENUM_MonsteSkill.Rain));
                AClientApis.AddExp(1);
                break;
            //道具4
            case ENUM_BoxType.Snow:
                StaticFuns.DoChangeWeather(StaticFuns.CreateNewMapBuffBySkillID(ENUM_MonsteSkill.Snow));
                AClientApis.AddExp(1);
                break;
            //道具5
            case ENUM_BoxType.Vibrate:
                StaticFuns.Skill_Vibrate(1);
                AClientApis.AddExp(1);
                break;
            //道具6
            case ENUM_BoxType.Wall:
                StaticFuns.Skill_RoseWall(14);
                AClientApis.AddExp(1);
                break;
            //道具7
            case ENUM_BoxType.Lighting:
                StaticFuns.DoSkillStormLightHit(1);
                AClientApis.AddExp(1);

                // A Lighting or FireBall box may carry a guide object. It goes back to the UI
                // pool, and the reference is cleared so later handling of this RewardBox does not
                // pool it twice.
                if (rb.GuideGo != null)
                {
                    ObjPools.AddInstance(rb.GuideGo.name, rb.GuideGo, ENUM_RECYCLETYPE.UI);
                    rb.GuideGo = null;
                }
                break;
            //道具8
            case ENUM_BoxType.FireBall:
                StaticFuns.DoSkillModuleHit(1);
                AClientApis.AddExp(1);
                if (rb.GuideGo != null)
                {
                    ObjPools.AddInstance(rb.GuideGo.name, rb.GuideGo, ENUM_RECYCLETYPE.UI);
                    rb.GuideGo = null;
                }
                break;

            case ENUM_BoxType.VibrateCoin:
                // Grants 10 gold with a coin label but only 1 experience, ignores AddExp's result
                // and leaves curChapterEarnedGold unchanged.
                AClientApis.AddGold(10, true);
                UI_Gold.Instance.CreateCoinLabTxt(go.transform.position, string.Format(Localization.Get("CoinAdd1"), 10));
                
                AClientApis.AddExp(1);
                break;
            // Unlisted box types give nothing here, but OnTriggerEnter still pools the box and
            // plays the sound.
            default:
                break;
        }
    }

}
