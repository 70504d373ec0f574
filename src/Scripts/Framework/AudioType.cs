/// <summary>
/// 声音类型:音效和背景音乐分别静音
/// </summary>
public enum AudioType
{
	SOUND,
	MUSIC,
}
