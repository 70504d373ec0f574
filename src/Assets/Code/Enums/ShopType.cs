/// <summary>
/// 商店表的类型列
/// </summary>
public enum ShopType
{
	Diamond = 1,
	Gold = 2,
	Hero = 3,
	LiBao = 4,
}
