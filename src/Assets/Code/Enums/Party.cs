/// <summary>
/// Data_SceneObjs管理的场景对象分组
/// </summary>
public enum Party
{
	Gold,
	Gift,
	Friend,
	Enemy,
	UI,
}
