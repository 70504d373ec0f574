/// <summary>
/// 地图buff编号，即施放它的怪物技能id(ENUM_MonsteSkill)
/// </summary>
public class MapBuffType
{
	/// <summary>
	/// Each constant is a cast of the matching skill value, so buff ids and skill ids stay equal.
	/// </summary>
	public const int Eclpse = (int)ENUM_MonsteSkill.Eclipse;
	public const int RedSky = (int)ENUM_MonsteSkill.RedSky;
	public const int Rain = (int)ENUM_MonsteSkill.Rain;
	public const int Snow = (int)ENUM_MonsteSkill.Snow;
}
