/// <summary>
/// Coin skill kinds: Normal is 0 and Yanbao is 1.
/// </summary>
public enum CoinSkillType
{
	Normal,
	Yanbao,//元宝(法师)
}
