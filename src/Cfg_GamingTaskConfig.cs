/*
 * A gaming-task record for protobuf-net with tags 1 to 5. TaskName and ConditionValue are plain
 * strings, and TaskID, TaskRewardId and TaskRewardNum go through DrarolixTools.EnValue on set and
 * DesValue on get.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_GamingTaskConfig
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

    [ProtoMember(3)]
    public string ConditionValue;

    private int _TaskRewardId;

    [ProtoMember(4)]
    public int TaskRewardId
    {
        get { return DrarolixTools.DesValue(_TaskRewardId); }
        set{ _TaskRewardId = DrarolixTools.EnValue(value); }
    }

    private int _TaskRewardNum;

    [ProtoMember(5)]
    public int TaskRewardNum
    {
        get { return DrarolixTools.DesValue(_TaskRewardNum); }
        set{ _TaskRewardNum = DrarolixTools.EnValue(value); }
    }

}
