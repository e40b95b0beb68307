/// <summary>
/// Item config lookups by item kind.
/// </summary>
public class ItemUtil
{
    /// <summary>
    /// The first item of the config list with this type, or null when there is none.
    /// </summary>
    public static Cfg_ItemConfig GetItemByType(PLAYER_ITEM_TYPE kType)
    {
        for (int i = 0; i < ConfigData.Instance.ItemConfigList.Count; i++)
        {
            if (ConfigData.Instance.ItemConfigList[i].ItemType == kType)
            {
                return ConfigData.Instance.ItemConfigList[i];
            }
        }
        return null;
    }
}
