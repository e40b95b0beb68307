/*
 * A lottery record for protobuf-net with tags 1 to 10. LotteryName and BuyCurrencyType are stored
 * as given. The eight ints LotteryID, LotteryLevel, BuyCurrencyValue, ItemID, ItemNum, ShowWeight,
 * WinWeight and ReplaceDiamondNum go through DrarolixTools.EnValue when set and DesValue when
 * read.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_LotteryConfig
{
    /// <summary>
    /// Each private field in this class holds EnValue's result, so code here should read the
    /// property so that DesValue is applied.
    /// </summary>
    private int _LotteryID;

    [ProtoMember(1)]
    public int LotteryID
    {
        get { return DrarolixTools.DesValue(_LotteryID); }
        set{ _LotteryID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string LotteryName;

    private int _LotteryLevel;

    [ProtoMember(3)]
    public int LotteryLevel
    {
        get { return DrarolixTools.DesValue(_LotteryLevel); }
        set{ _LotteryLevel = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// BuyCurrencyType is a plain enum field, so unlike BuyCurrencyValue it is not passed through
    /// EnValue.
    /// </summary>
    [ProtoMember(4)]
    public CurrencyType BuyCurrencyType;

    private int _BuyCurrencyValue;

    [ProtoMember(5)]
    public int BuyCurrencyValue
    {
        get { return DrarolixTools.DesValue(_BuyCurrencyValue); }
        set{ _BuyCurrencyValue = DrarolixTools.EnValue(value); }
    }

    private int _ItemID;

    [ProtoMember(6)]
    public int ItemID
    {
        get { return DrarolixTools.DesValue(_ItemID); }
        set{ _ItemID = DrarolixTools.EnValue(value); }
    }

    private int _ItemNum;

    [ProtoMember(7)]
    public int ItemNum
    {
        get { return DrarolixTools.DesValue(_ItemNum); }
        set{ _ItemNum = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// ShowWeight and WinWeight are two independent values on the same row; nothing in this class
    /// relates or normalizes them.
    /// </summary>
    private int _ShowWeight;

    [ProtoMember(8)]
    public int ShowWeight
    {
        get { return DrarolixTools.DesValue(_ShowWeight); }
        set{ _ShowWeight = DrarolixTools.EnValue(value); }
    }

    private int _WinWeight;

    [ProtoMember(9)]
    public int WinWeight
    {
        get { return DrarolixTools.DesValue(_WinWeight); }
        set{ _WinWeight = DrarolixTools.EnValue(value); }
    }

    private int _ReplaceDiamondNum;

    [ProtoMember(10)]
    public int ReplaceDiamondNum
    {
        get { return DrarolixTools.DesValue(_ReplaceDiamondNum); }
        set{ _ReplaceDiamondNum = DrarolixTools.EnValue(value); }
    }

}
