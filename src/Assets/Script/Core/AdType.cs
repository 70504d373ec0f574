/// <summary>
/// 广告平台,配置表中为其数值
/// </summary>
public enum AdType
{
	/// <summary>
	/// These numbers are what the config table holds; keep them when adding values.
	/// </summary>
	None = 0,
	Admob = 1,
	GDT = 2,
	FwAds = 3,
	UnityAds = 4,
}
