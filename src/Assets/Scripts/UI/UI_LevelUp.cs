/*
 * Level-up popup that shows the reward text for the avatar's current level and closes through the
 * base close handler.
 */
using UnityEngine;

public class UI_LevelUp : UI_Base 
{
    public UILabel lbReward;
    public GameObject btnClose;

	void Start () 
    {
        UI_Event.Reg_Btn(btnClose, this, "MyCloseUI");
        lbReward.text = StaticFuns.GetLevelUpRewardTxt(AGameClient.Instance.myAvatar.Level);
	}

    void MyCloseUI()
    {
        base.OnCloseUI();
    }
}
