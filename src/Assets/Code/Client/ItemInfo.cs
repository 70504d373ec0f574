/// <summary>
/// 道具和数量(id见ENUM_Item)
/// </summary>
public class ItemInfo
{
	public int id;
	public int count;

	/// <summary>
	/// The parameterless constructor leaves id and count at zero.
	/// </summary>
	public ItemInfo()
	{
	}

	public ItemInfo(int id, int count)
	{
		this.id = id;
		this.count = count;
	}
}
