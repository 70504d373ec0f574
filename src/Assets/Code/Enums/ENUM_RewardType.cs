/// <summary>
/// 转盘奖励(转盘上的格子序号)
/// </summary>
public enum ENUM_RewardType
{
	/// <summary>
	/// Explicit numbers keep each value tied to its wheel slot index.
	/// </summary>
	AllFireHit = 0,
	OneFireHit = 1,
	AllStormLight = 2,
	OneStormLight = 3,
	GoldBox = 4,
	GoldRain = 5,
	ItemBox = 6,
	Diamond = 7,
}
