/*
 * An item record for protobuf-net with a static lookup by ID. ID and ItemValue pass through
 * DrarolixTools.EnValue and DesValue, while ItemType, ItemName, ItemIcon and ItemDescrption are
 * stored as given.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_ItemConfig
{
    private int _ID;

    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public PLAYER_ITEM_TYPE ItemType;

    [ProtoMember(3)]
    public string ItemName;

    private int _ItemValue;

    [ProtoMember(4)]
    public int ItemValue
    {
        get { return DrarolixTools.DesValue(_ItemValue); }
        set{ _ItemValue = DrarolixTools.EnValue(value); }
    }


    [ProtoMember(5)]
    public string ItemIcon;

    [ProtoMember(6)]
    public string ItemDescrption;


    /// <summary>
    /// Returns null for an id with no entry in ConfigData.Instance.ItemConfigDic.
    /// </summary>
    public static Cfg_ItemConfig GetItemConfigById(int id)
    {
        Cfg_ItemConfig tempItemConfig = null;
        ConfigData.Instance.ItemConfigDic.TryGetValue(id, out tempItemConfig);
        return tempItemConfig;
    }



}
