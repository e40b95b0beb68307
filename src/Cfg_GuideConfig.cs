/*
 * A guide record with an encoded ID, a Sound value and introduction text, plus a lookup into
 * ConfigData.Instance.GuideConfigDic.
 */
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_GuideConfig
{
    private int _ID;

    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public Sound sound;

    [ProtoMember(3)]
    public string introduction;


    /// <summary>
    /// Returns null when the id is absent, because TryGetValue leaves the out variable null.
    /// </summary>
    public static Cfg_GuideConfig GetGuideConfigById(int id)
    {
        Cfg_GuideConfig tempGuideConfig = null;
        ConfigData.Instance.GuideConfigDic.TryGetValue(id, out tempGuideConfig);
        return tempGuideConfig;
    }


}
