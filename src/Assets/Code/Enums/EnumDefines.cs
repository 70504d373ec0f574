global using EnumDefines;

namespace EnumDefines
{
	/// <summary>
	/// 界面标识，Factory_UI按它创建界面
	/// </summary>
	public enum ENUM_UI
	{
		NONE = 0,
		Logo,
		Loading,
		Main,
		Gold,
		TongGuanReward,//通关奖励
		LevelUpReward,//升级奖励
		SystemSet,
		Gonggao,//公告(离线金币)
		Shop,
		Qiantian,//七天签到
		Tishi,//提示
		DEBUG,
		Cover,
		Rank,
		SelectRank,
		Libao,//礼包
		HeroSelect,
		Task,
		Fail,
		ResetGame,//老用户重置
		BossShow,
		YaoJiang,//摇奖
		VIP,
	}
}
