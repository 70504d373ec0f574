/*
 * Debug panel whose buttons are bound by method name in Start and change player state for testing:
 * add gold or diamonds, jump to a map, set the hero level, change the seven-day reward marker, or
 * wipe saved data and quit.
 */
using UnityEngine;

public class UI_Debug : UI_Base {

    public GameObject btnAdd;
    public GameObject btnGoTo;
    public UIInput inputL;
    public GameObject btnClose;
    public GameObject btnAddDia;

    public GameObject btnShengji;
    
    public UIInput inputLevel;


    public GameObject resetBtn;
    public GameObject addDayBtn;

    // Use this for initialization
    void Start () {
        UI_Event.Reg_Btn(btnAdd, this, "ClickAddBtn");
        UI_Event.Reg_Btn(btnAddDia, this, "ClickAddBtnDia");
        UI_Event.Reg_Btn(btnGoTo, this, "ClickGoToBtn");
        UI_Event.Reg_Btn(btnClose, this, "OnCloseUI");
        UI_Event.Reg_Btn(btnShengji, this, "ClickBtnShengji");
        UI_Event.Reg_Btn(resetBtn, this, "ClickBtnReset");
        UI_Event.Reg_Btn(addDayBtn, this, "ClickBtnAddDay");

        resetBtn.SetActive(false);
        resetBtn.SetActive(true); 

    }

    void ClickAddBtn()
    {
        AClientApis.AddGold(50, true);
       GameWeight.Instance.GameWeghtClear();
    }

    void ClickGoToBtn()
    {
        // Input that cannot be parsed sends -1 to GotoMap.
        AClientApis.GotoMap(typeParser.intParse(inputL.value, -1));
    }

    void ClickAddBtnDia()
    {
        AClientApis.AddDiamond(1);
    }

    void ClickBtnAddDay()
    {
        AGameClient.Instance.myAvatar.LastGetSevenDayReward = -1;
    }

    void ClickBtnReset()
    {
        // PlayerPrefs are deleted and saved before Quit, so the wipe is persisted.
        GameDataManager.ResetGameData();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Application.Quit();
    }

    void ClickBtnShengji()
    {
        // Input that cannot be parsed sets the level to -1.
        AClientApis.MyAvatar.Level = typeParser.intParse(inputLevel.value, -1);
        AClientApis.MyAvatar.Exp = 0;
        HeroData hd = Excel_Base<Excel_Hero>.Instance.GetHeroDataByLevel(AClientApis.MyAvatar.Level);
        if (hd != null)
        {
            AClientApis.MyAvatar.MaxExp = hd.heroExp;
            AClientApis.MyAvatar.Atk = hd.heroAtt;
        }
        else
        {
            // This fallback applies when the table has no row for the level. Level 150 gives
            // MaxExp 322 + 50 = 372 and Atk 150.
            AClientApis.MyAvatar.MaxExp = 322 + 1 * (AClientApis.MyAvatar.Level - 100);
            AClientApis.MyAvatar.Atk = AClientApis.MyAvatar.Level;
        }
        
        // Both events fire only after all fields are set. The exp event carries [Level, Exp,
        // MaxExp].
        EventListener.Instance.DispatchEvent("EventLevelUp");

        int[] levelchangeInfo = new int[] { AClientApis.MyAvatar.Level, AClientApis.MyAvatar.Exp, AClientApis.MyAvatar.MaxExp };
        EventListener.Instance.DispatchEvent("EventExpChange", levelchangeInfo);
    }
}
