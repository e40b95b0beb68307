/*
 * Weighted rows for picking an exchange value, plus a static method that draws one.
 * GetExchangeValueByIndex either returns a fixed 20 for index 0 when CollectExchangeNet allows it.
 * Otherwise it wraps every row of ConfigData.Instance.ExchangeGenerateConfigList with that row's
 * weight at the given index and takes the first item RandomUtil.GetRandomList returns.
 */
using System.Collections.Generic;
using ProtoBuf;
using JsonFx.Json;
using UnityEngine;

[ProtoContract]
public class Cfg_ExchangeGenerateConfig
{
    private int _Id;

    [ProtoMember(1)]
    public int Id
    {
        get { return DrarolixTools.DesValue(_Id); }
        set{ _Id = DrarolixTools.EnValue(value); }
    }

    private int _ExchangeValue;

    [ProtoMember(2)]
    public int ExchangeValue
    {
        get { return DrarolixTools.DesValue(_ExchangeValue); }
        set{ _ExchangeValue = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// Holds one weight per draw index. Since Weight[index] is read, every row needs an entry for
    /// each index passed in.
    /// </summary>
    [ProtoMember(3)]
    public LIntArr Weight;

    public static int GetExchangeValueByIndex(int index, out bool bWelfareExchange)
    {
        // This branch also sets CollectExchangeNet.m_dStatus to 1 and skips the weighted draw.
        // bWelfareExchange is assigned on both paths.
        if (index == 0 && CollectExchangeNet.CanGenerateWelfareExchange)
        {
            CollectExchangeNet.m_dStatus = 1;
            bWelfareExchange = true;
            return 20;
        }

        bWelfareExchange = false;
        List<ExchangeGenerateWeight> weightList = new List<ExchangeGenerateWeight>();
        List<Cfg_ExchangeGenerateConfig> configList = ConfigData.Instance.ExchangeGenerateConfigList;
        int iListCount = configList.Count;
        for (int i = 0; i < iListCount; i++)
        {
            Cfg_ExchangeGenerateConfig config = configList[i];
            // For example, with index 1 and rows (5, [10,30]) and (10, [20,0]), the candidates are
            // 5 with weight 30 and 10 with weight 0.
            weightList.Add(new ExchangeGenerateWeight(config.ExchangeValue, config.Weight[index]));
        }
        List<ExchangeGenerateWeight> resultWeightList = RandomUtil.GetRandomList(weightList, 1);
        Debug.LogError("随机第" + (index + 1) + "次话费: " + resultWeightList[0].ExchangeValue);
        return resultWeightList[0].ExchangeValue;
    }
}
/// <summary>
/// Pairs an exchange value with one weight as a RandomObject. GetWeight returns the weight given to
/// the constructor.
/// </summary>
public class ExchangeGenerateWeight : RandomObject
{
    public int ExchangeValue;

    private int _Weight;

    public ExchangeGenerateWeight(int iExchangeValue, int weight)
    {
        ExchangeValue = iExchangeValue;
        _Weight = weight;
    }

    public int GetWeight()
    {
        return _Weight;
    }


}
