/// <summary>
/// 地图上的buff(天气,日食,血月),buffID见MapBuffType
/// </summary>
public class MapBuffInfo
{
	public int buffID;
	public float lastTime;//剩余时间(秒)
	public bool hadAttacked;//本次是否已打过雷
}
