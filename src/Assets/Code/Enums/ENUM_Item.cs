/// <summary>
/// 道具id(1金币 8、9钻石，见StaticFuns.GetMainUIGoByItemId)
/// </summary>
public enum ENUM_Item
{
	Vibration = 2,//震动
	PushLong = 3,//推板加长
	WallUp = 4,//升墙
	PickMonster = 5,//抓怪
}
