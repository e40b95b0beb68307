/*
 * A title record for protobuf-net with tags 1 to 5. ChengHao is a plain string, while ID,
 * RewardID, RewardNum and UnlockScore are ints kept in private fields through
 * DrarolixTools.EnValue on set and read back through DesValue on get.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_ChengHaoConfig
{
    private int _ID;

    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string ChengHao;

    private int _RewardID;

    [ProtoMember(3)]
    public int RewardID
    {
        get { return DrarolixTools.DesValue(_RewardID); }
        set{ _RewardID = DrarolixTools.EnValue(value); }
    }

    private int _RewardNum;

    [ProtoMember(4)]
    public int RewardNum
    {
        get { return DrarolixTools.DesValue(_RewardNum); }
        set{ _RewardNum = DrarolixTools.EnValue(value); }
    }

    private int _UnlockScore;

    [ProtoMember(5)]
    public int UnlockScore
    {
        get { return DrarolixTools.DesValue(_UnlockScore); }
        set{ _UnlockScore = DrarolixTools.EnValue(value); }
    }
}
