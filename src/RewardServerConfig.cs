/// <summary>
/// Holds one reward entry from server data: item ID, count and isExtra value.
/// </summary>
public class RewardServerConfig : IBaseDataObject
{
    public int itemId
    {
        get;
        set;
    }

    public int itemNum
    {
        get;
        set;
    }

    public int isExtra
    {
        get;
        set;
    }
}
