/*
 * A chest record for protobuf-net with tags 1 to 7. ID, ChestsType, OpenTime and MustGetNum are
 * ints stored through DrarolixTools.EnValue and read back with DesValue, while Name, MustGet and
 * RamdomGet are plain strings.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_ChestsConfig
{
    private int _ID;

    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    private int _ChestsType;

    [ProtoMember(2)]
    public int ChestsType
    {
        get { return DrarolixTools.DesValue(_ChestsType); }
        set{ _ChestsType = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(3)]
    public string Name;

    private int _OpenTime;

    [ProtoMember(4)]
    public int OpenTime
    {
        get { return DrarolixTools.DesValue(_OpenTime); }
        set{ _OpenTime = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(5)]
    public string MustGet;

    private int _MustGetNum;

    [ProtoMember(6)]
    public int MustGetNum
    {
        get { return DrarolixTools.DesValue(_MustGetNum); }
        set{ _MustGetNum = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// RamdomGet is raw text, and nothing in this class parses it.
    /// </summary>
    [ProtoMember(7)]
    public string RamdomGet;

}
