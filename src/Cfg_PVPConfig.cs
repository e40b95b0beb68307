/*
 * A PVP room record for protobuf-net with tags 1 to 8. RoomName and Pic are plain strings. RoomId,
 * Cost, PlayTimes, Reward and TimeLimit are ints, and SpeedMulti is a float; all six are stored
 * through DrarolixTools.EnValue and read via DesValue.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_PVPConfig
{
    private int _RoomId;

    [ProtoMember(1)]
    public int RoomId
    {
        get { return DrarolixTools.DesValue(_RoomId); }
        set{ _RoomId = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string RoomName;

    [ProtoMember(3)]
    public string Pic;

    private int _Cost;

    [ProtoMember(4)]
    public int Cost
    {
        get { return DrarolixTools.DesValue(_Cost); }
        set{ _Cost = DrarolixTools.EnValue(value); }
    }

    private int _PlayTimes;

    [ProtoMember(5)]
    public int PlayTimes
    {
        get { return DrarolixTools.DesValue(_PlayTimes); }
        set{ _PlayTimes = DrarolixTools.EnValue(value); }
    }

    private int _Reward;

    [ProtoMember(6)]
    public int Reward
    {
        get { return DrarolixTools.DesValue(_Reward); }
        set{ _Reward = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// SpeedMulti is the only float here, and its EnValue and DesValue calls take and return float
    /// values rather than ints.
    /// </summary>
    private float _SpeedMulti;

    [ProtoMember(7)]
    public float SpeedMulti
    {
        get { return DrarolixTools.DesValue(_SpeedMulti); }
        set{ _SpeedMulti = DrarolixTools.EnValue(value); }
    }

    private int _TimeLimit;

    [ProtoMember(8)]
    public int TimeLimit
    {
        get { return DrarolixTools.DesValue(_TimeLimit); }
        set{ _TimeLimit = DrarolixTools.EnValue(value); }
    }

}
