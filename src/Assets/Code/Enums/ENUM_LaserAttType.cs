/// <summary>
/// 光柱状态
/// </summary>
public enum ENUM_LaserAttType
{
	Stop,//回收
	Att,//伸出
	Back,//收回
	suspended,//停住
}
