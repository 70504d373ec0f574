/// <summary>
/// ObjPools回收的种类
/// </summary>
public enum ENUM_RECYCLETYPE
{
	Other,
	Gold,
	Monster,
	UI,
	Effect,
}
