/*
 * Holds static game settings that other code reads directly. These are feature switches with their
 * build defaults, the purchase currency, the spawn point for reward boxes, the config and
 * connectivity addresses, and version and server values filled in at startup. Nothing here
 * validates values; readers see whatever was last assigned.
 */
using UnityEngine;

/// <summary>
/// 游戏参数:本版本的功能开关,服务器配置(Launcher.VerifyCallBack)写入的值
/// </summary>
public class ParamDefs
{
	#region 功能开关
	public static bool CanShowAd = true;//横幅和插屏广告
	public static bool CanShowPay = true;//内购(否则用钻石兑换)
	public static bool CanShowVedioAd = true;//视频广告
	public static bool CanShowSplashAd = false;//开屏广告
	public static bool CanShowAppWallAd = true;//应用墙
	public static bool CanShowGridWallAd = true;//格子应用墙
	public static bool CanShowLoginAccount = true;//登录账号按钮
	public static bool CanShowQiTian = true;//七天签到
	public static bool CanShowYJ = true;//摇奖
	public static bool ShouldShowSDKExit = false;//返回键用SDK的退出框(否则用游戏的提示)
	#endregion

	public static string MoneyType = "CNY";//内购货币
	public static Vector3 RewardCircleCreatePoint = new Vector3(0f, 9f, -4.5f);//转盘和Boss奖励宝箱的出生点

	//配置服务器
	public const string ConfigUrl = "http://config.shootmonster.example/config.txt";
	public const string testConnectUrl = "http://config.shootmonster.example/connect.txt";

	#region 启动时写入
	/// <summary>
	/// These fields start empty or false and keep those values until startup code assigns them.
	/// </summary>
	public static string curversion = string.Empty;//当前版本号
	/// <summary>
	/// This is an int, not a bool: 1 means a connection succeeded and any other value means it did
	/// not.
	/// </summary>
	public static int hadConnectNet = 0;//1:能连上网络
	public static bool isVerify = false;//审核中的版本
	public static bool shouldShowVIPRank = false;//排行榜显示VIP
	/// <summary>
	/// A read-only view of shouldShowVIPRank; code changes the flag by assigning the field.
	/// </summary>
	public static bool ShouldShowVIPRank
	{
		get { return shouldShowVIPRank; }
	}
	public static string highestversion = string.Empty;//最新版本号
	public static bool mustUpdate = false;//强制更新
	public static string updateUrl = string.Empty;
	public static string updateDes = string.Empty;
	#endregion
}
