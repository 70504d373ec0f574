//商店表的一行
public class ShopData
{
    public int id;//商品ID,也是SDK的商品号
    public float price;//价格(人民币或美元)
    public ShopType type;//类型
    public int count;//数量
    public string description;//描述
    public int donateCount;//首充赠送数量
    public string donateTip;//赠送提示
}
