/*
 * From chapter 7 on, while the gold UI exists, counts trigger entries toward a reward wheel.
 * Unless a reward is being created, the count rises to a cap of 10. At 10, it starts the dial
 * guide if that guide is unfinished, or otherwise adds a random reward. Each such entry also
 * refreshes the counter label, plays a sound and shows a dropLight effect.
 */
using UnityEngine;

public class RewordBoxCollider : MonoBehaviour {

	
	
	void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject != null)
        {
            if (UI_Gold.Instance != null && AClientApis.GetCurChapter() >= 7)
            {
                if (StaticFuns.RewardCL != null)
                {
                    if (!StaticFuns.RewardCL.isCreatingReward)
                    {
                        // The count stays at 10 once full, so every later unblocked entry takes
                        // the branch below again.
                        if (AGameClient.Instance.myAvatar.ZhuanPanCount < 10)
                        {
                            AGameClient.Instance.myAvatar.ZhuanPanCount++;
                        }
                        

                        if (AGameClient.Instance.myAvatar.ZhuanPanCount >= 10)
                        {
                            if (GuideMgr.Instance != null && (!GuideMgr.Instance.isGuideFinish("Guide_DialNumAdd")))
                            {
                                GuideMgr.Instance.DialNumAddGuide();
                            }
                            else
                            {
                                RandomEnumObj reo = ApiRandom.RandomOne(StaticFuns.RewardEnumList);

                                StaticFuns.RewardCL.AddReward((ENUM_RewardType)reo.EnumType, true);
                            }
                        }
                    }

                }

                // This runs even when RewardCL is null or a reward is being created, so feedback
                // is shown on every counted entry.
                UI_Gold.Instance.lbRewardZhuanpan.text = Localization.Get("RewardCircle") + AGameClient.Instance.myAvatar.ZhuanPanCount;
                AudioManager.Instance.PlayAudio("Music/GSCS", AudioType.SOUND, null, false, 1, false);
                GameObject go = ObjPools.GetEffectInstanceByName("dropLight");
                go.transform.position = new Vector3(0.1f, 0.6f, -10);
                go.SetActive(true);
				 
            }
        }
    }
}
