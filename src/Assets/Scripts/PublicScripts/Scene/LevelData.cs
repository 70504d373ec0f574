/// <summary>
/// 要进入的场景
/// </summary>
public class LevelData
{
	public enum LevelType
	{
		Normal,
		City,
		Duplicate,
	}

	public string levelName;
	/// <summary>
	/// Normal is the default type for a new LevelData.
	/// </summary>
	public LevelType type = LevelType.Normal;
}
