/// <summary>
/// 宝箱类型(ThingInfo.Id 存的就是它，100为金币)
/// </summary>
public enum ENUM_BoxType
{
	Coin1 = 0,
	Coin2 = 1,
	Coin3 = 2,
	Coin4 = 3,
	Coin5 = 4,
	Coin6 = 5,
	Coin8 = 6,
	Coin10 = 7,
	Coin20 = 8,
	Coin40 = 9,
	Diamond = 10,
	PickUp = 11,//道具1
	Push = 12,//道具2
	Rain = 13,//道具3
	Snow = 14,//道具4
	Vibrate = 15,//道具5
	Wall = 16,//道具6
	Lighting = 17,//道具7
	VibrateCoin = 18,
	FireBall = 19,//道具8
}
