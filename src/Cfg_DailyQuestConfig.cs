/*
 * A daily-task record for protobuf-net with tags 1 to 12. The eight ints TaskID, ConditionType,
 * TaskRewardID, TaskItemId, TaskItemNum, level, TaskOrder and TaskSkipType go through
 * DrarolixTools.EnValue when set and DesValue when read. TaskName, ConditionValue, GetWeight and
 * Addive are stored as given.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_DailyQuestConfig
{
    private int _TaskID;

    [ProtoMember(1)]
    public int TaskID
    {
        get { return DrarolixTools.DesValue(_TaskID); }
        set{ _TaskID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string TaskName;

    private int _ConditionType;

    [ProtoMember(3)]
    public int ConditionType
    {
        get { return DrarolixTools.DesValue(_ConditionType); }
        set{ _ConditionType = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// ConditionValue is kept as text even though ConditionType is an int; this class does no
    /// parsing of it.
    /// </summary>
    [ProtoMember(4)]
    public string ConditionValue;

    /// <summary>
    /// GetWeight is a field of type LIntArr, not a method, and it is not passed through EnValue.
    /// </summary>
    [ProtoMember(5)]
    public LIntArr GetWeight;

    private int _TaskRewardID;

    [ProtoMember(6)]
    public int TaskRewardID
    {
        get { return DrarolixTools.DesValue(_TaskRewardID); }
        set{ _TaskRewardID = DrarolixTools.EnValue(value); }
    }

    private int _TaskItemId;

    [ProtoMember(7)]
    public int TaskItemId
    {
        get { return DrarolixTools.DesValue(_TaskItemId); }
        set{ _TaskItemId = DrarolixTools.EnValue(value); }
    }

    private int _TaskItemNum;

    [ProtoMember(8)]
    public int TaskItemNum
    {
        get { return DrarolixTools.DesValue(_TaskItemNum); }
        set{ _TaskItemNum = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(9)]
    public bool Addive;

    /// <summary>
    /// Protobuf data keys on tag 10, not on this lower-case name, so a rename leaves stored data
    /// readable but breaks callers that use the name.
    /// </summary>
    private int _level;

    [ProtoMember(10)]
    public int level
    {
        get { return DrarolixTools.DesValue(_level); }
        set{ _level = DrarolixTools.EnValue(value); }
    }

    private int _TaskOrder;

    [ProtoMember(11)]
    public int TaskOrder
    {
        get { return DrarolixTools.DesValue(_TaskOrder); }
        set{ _TaskOrder = DrarolixTools.EnValue(value); }
    }

    private int _TaskSkipType;

    [ProtoMember(12)]
    public int TaskSkipType
    {
        get { return DrarolixTools.DesValue(_TaskSkipType); }
        set{ _TaskSkipType = DrarolixTools.EnValue(value); }
    }

}
