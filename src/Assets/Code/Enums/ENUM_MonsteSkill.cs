/// <summary>
/// 怪物技能id(怪物表、MonsterInfo.SkillId、MapBuffInfo.buffID)
/// </summary>
public enum ENUM_MonsteSkill
{
	None = 0,
	Eclipse = 1,//月食
	RedSky = 2,//血月
	Rain = 3,//下雨
	Treat = 4,//治疗
	Snow = 5,//下雪
	Protege = 6,//佑护怪
	CoinSmall = 7,//小金币
	CreateProtect = 8,//保护光柱
	MonsterSmall = 9,//变小
	HeroSpeedUp = 10,//英雄加速
	HeroDizzy = 11,//英雄眩晕
	MonsterBig = 12,//变大
	MonsterJump = 13,//跳跳

	//施放到其他怪身上的效果
	SkillSmallMonster = MonsterSmall,
	SkillBigMonster = MonsterBig,
	SkillDelete = CreateProtect,
}
