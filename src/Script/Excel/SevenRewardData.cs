//七天登录奖励表的一行
public class SevenRewardData
{
    public int day;//第几天
    public int itemId;//物品ID(见StaticFuns.AddItemById)
    public int itemNum;//数量
}
