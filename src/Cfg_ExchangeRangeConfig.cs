/*
 * Maps an integer to a ratio by scanning ConfigData.Instance.ExchangeRangeConfigList in order for
 * the first row whose Range, written as two numbers joined by '-', contains it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_ExchangeRangeConfig
{
    private int _Id;

    [ProtoMember(1)]
    public int Id
    {
        get { return DrarolixTools.DesValue(_Id); }
        set{ _Id = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string Range;

    private float _Ratio;

    [ProtoMember(3)]
    public float Ratio
    {
        get { return DrarolixTools.DesValue(_Ratio); }
        set{ _Ratio = DrarolixTools.EnValue(value); }
    }

    public static float GetRatioByCurrentValue(int iValue)
    {
        List<Cfg_ExchangeRangeConfig> configList = ConfigData.Instance.ExchangeRangeConfigList;
        int iListCount = configList.Count;
        for (int i = 0; i < iListCount; i++ )
        {
            // The last row's Range is never parsed, so that row is the fallback. For example, with
            // rows "0-9", "10-19" and a third, an iValue of 25 returns the third row's Ratio.
            if (i == iListCount -1)
            {
                return configList[i].Ratio;
            }
            string[] bounds = configList[i].Range.Split('-');
            // Both bounds are inclusive. int.Parse throws FormatException when a trimmed bound is
            // not a number.
            if (iValue >= int.Parse(bounds[0].Trim()) && iValue <= int.Parse(bounds[1].Trim()))
            {
                return configList[i].Ratio;
            }
        }
        return configList[iListCount - 1].Ratio;
    }

}
