/// <summary>
/// 宝箱来源
/// </summary>
public enum SourceType
{
	Default,
	NormalMonster,
	JYMonster,//精英怪
	Boss,
	ActiviteBox,//活动宝箱
	RewardZhuanpan,//转盘
}
