/// <summary>
/// The item that stands for a currency in prices and rewards.
/// </summary>
public class CurrencyHelper
{
    /// <summary>
    /// Each currency maps to the PLAYER_ITEM_TYPE of the same name, and the item is looked up
    /// through ItemUtil.GetItemByType.
    /// </summary>
    public static Cfg_ItemConfig getCurrencyItemByCurrencyType(CurrencyType kType)
    {
        switch (kType)
        {
            case CurrencyType.Gold:
                return ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Gold);
            case CurrencyType.Diamond:
                return ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Diamond);
            case CurrencyType.RMB:
                return ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.RMB);
            case CurrencyType.DragonCoin:
                return ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.DragonCoin);
            case CurrencyType.Crystal:
                return ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Crystal);
            // Any currency type other than these five gives null, so callers must check for it.
            default:
                return null;
        }
    }
}
