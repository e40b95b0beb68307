/// <summary>
/// Prize kinds with explicit values 0 to 2.
/// </summary>
public enum RealGoodsType
{
    iphone7     =0,
    QQCoin      =1,
    JDCoin      =2
}
