/*
 * Shows the current chapter's boss: it spawns the boss model into mMonsterTr, sizes it by monster
 * id and shows its birthTalk line. Tapping the boss plays a hit and swaps in beatTalk for a
 * second. The close and challenge buttons each change game state, then close through OnMyColseUI,
 * which returns the boss to the pool.
 */
using UnityEngine;

public class UI_BossShow : UI_Base
{
    public GameObject btnClose;
    public GameObject btnTiaozhan;
    public UILabel lbBossTex;
    public GameObject mMonsterTr;
    private MonsterEntity mBoss;
    public GameObject btnBossTexture;
    public UILabel lbTapTip;
    private MonsterModel monsterModel;
    void Start()
    {
        if (UI_Gold.Instance != null)
        {
            UI_Gold.Instance.mUIFx.SetActive(false);
        }
        lbTapTip.text = Localization.Get("BossShowTapTip");
        if (AClientApis.GetCurChapter() <= 1)
        {
            lbTapTip.gameObject.SetActive(true);
        }
        // Handlers are bound by method name, so renaming OnRenren, OnTiaozhan or OnTapBoss breaks
        // these buttons.
        UI_Event.Reg_Btn(btnClose, this, "OnRenren");
        UI_Event.Reg_Btn(btnTiaozhan, this, "OnTiaozhan");
        UI_Event.Reg_Btn(btnBossTexture, this, "OnTapBoss");

       
        MonsterInfo mInfo = StaticFuns.GetCurChapterBossInfo();
        // Without boss info nothing is spawned and monsterModel stays null, so taps change neither
        // the boss nor the label.
        if (mInfo == null)
        {
            return;
        }
        mBoss = Factory_Objs.CreateMosterByData(mInfo);
        if (mBoss != null)
        {
            mBoss.transform.parent = mMonsterTr.transform;
            mBoss.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
            mBoss.transform.localPosition = Vector3.zero;
            // The laugh plays 0.8 s after spawning; OnMyColseUI cancels it if the panel closes
            // first.
            Invoke("PlayLaungh", 0.8f);
        }

        monsterModel = Excel_Base<Excel_Monster>.Instance.GetMonsterById(mInfo.Id);
        if (monsterModel != null && mBoss != null)
        {
            // Per-id display scales: 113 gets 130 and a 190° turn, 108–109 get 200, 110–112 and
            // 122–125 get 180, 114–117 get 450, 118–121 get 250 and 130–133 get 280. Any other id
            // uses mScale × 220, so an mScale of 1.5 gives 330.
            if (monsterModel.Id == 113)
            {
                mBoss.transform.localScale = Vector3.one * 130;
                mBoss.transform.localRotation = Quaternion.Euler(new Vector3(0, 190, 0));
            }
            else if (monsterModel.Id <= 133 && monsterModel.Id >= 130) 
            {
                mBoss.transform.localScale = Vector3.one * 280;
            }
            else if (monsterModel.Id >= 110 && monsterModel.Id <= 112) 
            {
               mBoss.transform.localScale = Vector3.one * 180;
            }
            else if (monsterModel.Id >= 114 && monsterModel.Id <= 117) 
            {
                mBoss.transform.localScale = Vector3.one * 450;
            }
            else if (monsterModel.Id >= 118 && monsterModel.Id <= 121) 
            {
                mBoss.transform.localScale = Vector3.one * 250;
            }
            else if (monsterModel.Id >= 122 && monsterModel.Id <= 125)
            {
                mBoss.transform.localScale = Vector3.one * 180;
            } 
            else if (monsterModel.Id >= 108 && monsterModel.Id <= 109)
            { 
                mBoss.transform.localScale = Vector3.one * 200;
            }
            else
            {
                mBoss.transform.localScale = Vector3.one * monsterModel.mScale * 220;
            }

          

            lbBossTex.text = monsterModel.birthTalk;
            
        }

        
     

    }

    void PlayLaungh()
    {
        if (mBoss != null)
        {
            mBoss.PlayLaugh();
        }
    }

    void OnTapBoss()
    { 
        // Cancelling first restarts the one-second window, so rapid taps keep beatTalk up until a
        // second after the last one.
        if (IsInvoking("ResetTalk"))
        {
            CancelInvoke("ResetTalk");
        }

        if(mBoss != null)
            mBoss.PlayBeat(-1, 90f);
        if (monsterModel != null)
        {
            lbBossTex.text = monsterModel.beatTalk;
            Invoke("ResetTalk", 1f);
        }
    }

    void ResetTalk()
    {
        if (monsterModel != null)
        {
            lbBossTex.text = monsterModel.birthTalk;
        }
    }

    void OnMyColseUI()
    {
        CancelInvoke();
        if (mBoss != null)
        {
            // The boss goes back to the pool, keyed by its object name, instead of being
            // destroyed.
            ObjPools.AddInstance(mBoss.gameObject.name, mBoss.gameObject, ENUM_RECYCLETYPE.Monster);
        }

        if (UI_Gold.Instance != null)
        {
            UI_Gold.Instance.mUIFx.SetActive(true);
        }
    
        OnCloseUI();
    }

    void OnRenren()
    {
        // Zeroes BossCanAttack before calling JudgeBossAttack, then closes.
        AGameClient.Instance.mapComponent.BossCanAttack = 0;
        StaticFuns.JudgeBossAttack(); 
		OnMyColseUI();
	}

    void OnTiaozhan()
    {
		// Loads the map one level past the current one and hides the rechallenge button before
		// closing.
		AClientApis.GotoMap (AGameClient.Instance.mapComponent.Level + 1);
		if(UI_Gold.Instance != null)
		{
			UI_Gold.Instance.btnRechallage.SetActive (false);
		}

		OnMyColseUI();
	}
}
