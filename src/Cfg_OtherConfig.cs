/*
 * A key-value record made of two plain strings, Key and Value, plus an ID encoded through
 * DrarolixTools.EnValue.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_OtherConfig
{
    private int _ID;

    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string Key;

    [ProtoMember(3)]
    public string Value;

}
