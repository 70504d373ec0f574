using UnityEngine;

public class UILogin : UI_Base 
{
	/// <summary>
	/// 开始游戏按钮
	/// </summary>
	public GameObject startBtn;
	// Use this for initialization
	void Start () 
	{
		UI_Event.Reg_Btn(startBtn,this,"StartGame");
	}

	/// <summary>
	/// 点击开始游戏，进入地图界面
	/// </summary>
	void StartGame()
	{
		LevelMgr.GotoLevel ("gebi_01", LevelData.LevelType.Duplicate);
	}
}
