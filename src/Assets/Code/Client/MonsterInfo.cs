using System.Collections.Generic;

/// <summary>
/// 场上某个位置的怪物
/// </summary>
public class MonsterInfo
{
	public int Id;//怪物表ID,100以上为精英怪,1000为宝箱怪
	public int SkillId;//技能(ENUM_MonsteSkill)
	public int posIndex;//转台上的位置,Boss在0
	public float hpPercentage = 1f;//剩余血量比例
	public List<int> beDoSkillList = new List<int>();//身上的技能效果

	/// <summary>
	/// 精英怪(关卡的标志怪和Boss)
	/// </summary>
	public bool IsElite
	{
		get { return Id > 100 && Id < 1000; }
	}
}
