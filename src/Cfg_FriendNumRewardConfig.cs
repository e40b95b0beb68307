/*
 * A friend-count reward record for protobuf-net with tags 1 to 5. Description is a plain string,
 * while ID, RewardItemId, RewardItemNum and ConditionValue are ints stored via
 * DrarolixTools.EnValue and read through DesValue.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_FriendNumRewardConfig
{
    private int _ID;

    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string Description;

    private int _RewardItemId;

    [ProtoMember(3)]
    public int RewardItemId
    {
        get { return DrarolixTools.DesValue(_RewardItemId); }
        set{ _RewardItemId = DrarolixTools.EnValue(value); }
    }

    private int _RewardItemNum;

    [ProtoMember(4)]
    public int RewardItemNum
    {
        get { return DrarolixTools.DesValue(_RewardItemNum); }
        set{ _RewardItemNum = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// ConditionValue is an int here, unlike the string ConditionValue members of the task configs.
    /// </summary>
    private int _ConditionValue;

    [ProtoMember(5)]
    public int ConditionValue
    {
        get { return DrarolixTools.DesValue(_ConditionValue); }
        set{ _ConditionValue = DrarolixTools.EnValue(value); }
    }

}
