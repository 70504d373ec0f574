/*
 * Settings popup with sound and music toggles and a full data reset. The toggles start from
 * AudioManager's mute flags.
 */
using UnityEngine;

public class UI_System : UI_Base 
{
	public UIToggle soundToggle;
	
	public UIToggle musicToggle;
	
	public GameObject btnClose;
	
	public GameObject resetBtn;
	// Use this for initialization
	void Start () 
	{
		UI_Event.Reg_Btn(btnClose, this, "OnCloseUI");
		UI_Event.Reg_Btn(resetBtn, this, "ClickBtnReset");
		
		UI_Event.Reg_Btn(soundToggle.gameObject, this, "ClickSoundBtn");
		UI_Event.Reg_Btn(musicToggle.gameObject, this, "ClickMusicBtn");
		
		soundToggle.value = !AudioManager.isMuteSound;
		musicToggle.value = !AudioManager.isMuteMusic;
	}

    void ClickBtnReset()
    {
        // Shows a two-button confirmation that names SureReset as its handler.
        StaticFuns.CreateTwoTip(Localization.Get("SureReset"), this, "SureReset", Localization.Get("Cancel"), Localization.Get("GoOnReset"), true);
    }

    /// <summary>
    /// Clears game data and every PlayerPrefs key, saves, and then quits the application.
    /// </summary>
    void SureReset()
    {
        GameDataManager.ResetGameData();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Application.Quit();
    }

	void ClickSoundBtn()
	{
		// Clicks flip the sound state based on the static mute flag, not on the toggle's value.
		if (AudioManager.isMuteSound)
		{
			AudioManager.Instance.OpenSound (true);
		}
		else
		{
			AudioManager.Instance.MuteSound (true);
		}
	}
	
	void ClickMusicBtn()
	{
		if (AudioManager.isMuteMusic)
		{
			AudioManager.Instance.OpenMusic (true);
		}
		else
		{
			AudioManager.Instance.MuteMusic (true);
		}
	}
}
