/*
 * Plays an intro sound, shows the skip button after 0.5 s, and moves to the Main level on a click
 * or after 12 s, whichever comes first.
 */
using UnityEngine;

public class UI_logo : UI_Base
{
	public UITexture btnSkip;
	// Use this for initialization
	void Start ()
	{
		UI_Event.Reg_Btn(btnSkip.gameObject,this,"ClickSkipBtn");
		Invoke("ClickSkipBtn",12f);
		AudioManager.Instance.PlayAudio("Music/logo6",AudioType.SOUND,null,false,1.0f,false);
		Invoke("RefreshTx",0.5f);
	}

	void RefreshTx()
	{
		btnSkip.gameObject.SetActive(true);
	}

	void ClickSkipBtn()
	{
		CancelInvoke();
		AudioManager.Instance.StopEffect("Music/logo6");
		LevelMgr.GotoLevel("Main",LevelData.LevelType.Normal);
	}
}
