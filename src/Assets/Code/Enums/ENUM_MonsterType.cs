/// <summary>
/// Monster kinds, numbered implicitly from NORMAL as 0 to LEVELTAG as 3.
/// </summary>
public enum ENUM_MonsterType
{
	NORMAL,
	BOSS,
	BOX,//宝箱怪
	LEVELTAG,
}
