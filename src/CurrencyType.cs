/// <summary>
/// The values are not contiguous: 99 is real money, and 100 and up are special currencies.
/// </summary>
public enum CurrencyType
{
    Gold = 1,//金币
    Diamond = 2,//钻石
    RMB = 99,//人民币
    DragonCoin = 100,
    Crystal = 101,
}
