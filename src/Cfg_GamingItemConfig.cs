/*
 * An in-game item record for protobuf-net with tags 1 to 7. ID, TargetItemId, ItemNum and Weight
 * are int properties encoded with DrarolixTools.EnValue and decoded with DesValue. ItemName,
 * ItemModel and the CanRandomGenerate flag are plain fields.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_GamingItemConfig
{
    private int _ID;

    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string ItemName;

    private int _TargetItemId;

    [ProtoMember(3)]
    public int TargetItemId
    {
        get { return DrarolixTools.DesValue(_TargetItemId); }
        set{ _TargetItemId = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(4)]
    public string ItemModel;

    [ProtoMember(5)]
    public bool CanRandomGenerate;

    private int _ItemNum;

    [ProtoMember(6)]
    public int ItemNum
    {
        get { return DrarolixTools.DesValue(_ItemNum); }
        set{ _ItemNum = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// Weight is a single int, unlike the per-index LIntArr weights of other configs.
    /// </summary>
    private int _Weight;

    [ProtoMember(7)]
    public int Weight
    {
        get { return DrarolixTools.DesValue(_Weight); }
        set{ _Weight = DrarolixTools.EnValue(value); }
    }

}
