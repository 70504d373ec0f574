/// <summary>
/// 影响金币的地图buff(与MapBuffType同一编号)
/// </summary>
public enum CoinBuffType
{
	SubDps = 2,//血月，降低攻击
}
