/*
 * Decides at which run distances exchange items appear while the collect-exchange event is active.
 * OnStartGame rolls cumulative distance thresholds, UpdateGenerateDistance raises
 * ShouldGenerateExchange once the player passes the next one, and GenerateExchangeValue consumes
 * the flag, fetches the item's value and moves to the next threshold. OnPickItem reports a
 * collected value to listeners and the round total.
 */
using UnityEngine;

public class CollectExchangeGenerator
{
    static IntMinMax[] m_GenetateMeters = new IntMinMax[]
    {
        new IntMinMax(2500, 3000),
        new IntMinMax(1500, 2000),
        new IntMinMax(1000, 1500),
        new IntMinMax(2500, 3000),
        new IntMinMax(4000, 4500),
        new IntMinMax(7000, 7300)
    };

    /// <summary>
    /// Overwritten by OnStartGame whenever the event is active.
    /// </summary>
    public static int[] m_arrRealGenerateMeters = new int[] { 2790, 1777, 1280, 2790, 4292, 7153 };
    public static int m_iGenerateExchangeIndex = 0;
    public static bool ShouldGenerateExchange = false;

    public static void OnStartGame()
    {
        if (CollectExchangeNet.Activitying)
        {
            float fRatio = Cfg_ExchangeRangeConfig.GetRatioByCurrentValue(CollectExchangeNet.m_dOwnCollectNum.Value);
            int iMaxConfigCount = m_GenetateMeters.Length;
            int CurrentSummaryMeter = 0;
            for (int i = 0; i < iMaxConfigCount; i++)
            {
                IntMinMax dResult = m_GenetateMeters[i];

                if (i == 0 && CollectExchangeNet.CanGenerateWelfareExchange)
                {
                    m_arrRealGenerateMeters[i] = Random.Range(200, 300);
                }
                else
                {
                    // Unity's integer Random.Range excludes max; each threshold is the scaled roll
                    // plus the previous threshold, so they grow: ratio 1 with rolls 2600 and 1800
                    // gives 2600 and 4400. A welfare first slot rolls 200 to 299 unscaled.
                    m_arrRealGenerateMeters[i] = Mathf.RoundToInt(Random.Range((int)dResult.min, (int)dResult.max) * fRatio) + CurrentSummaryMeter;
                }

                CurrentSummaryMeter = m_arrRealGenerateMeters[i];
            }
           
            m_iGenerateExchangeIndex = 0;
            ShouldGenerateExchange = false;
        }
    }

    public static void UpdateGenerateDistance(float dShowZ)
    {
        if (CollectExchangeNet.Activitying && !ShouldGenerateExchange && m_iGenerateExchangeIndex < m_arrRealGenerateMeters.Length)
        {
            // The sign of z is ignored; once set, the flag and the index stay as they are until
            // GenerateExchangeValue runs.
            if (Mathf.Abs(dShowZ) > m_arrRealGenerateMeters[m_iGenerateExchangeIndex])
            {
                ShouldGenerateExchange = true;
            }
        }
    }

    public static int GenerateExchangeValue(out bool bWelfareExchange)
    {
        int iValue = Cfg_ExchangeGenerateConfig.GetExchangeValueByIndex(m_iGenerateExchangeIndex, out bWelfareExchange);
        m_iGenerateExchangeIndex++;
        ShouldGenerateExchange = false;
        return iValue;
    }

    public static void OnPickItem(int iValue)
    {
        EventDispatcher.GameWorld.DispatchEvent("Get_Exchange_Item", new object[] { iValue });
        GameRoundInfo.PickExchangeNum.Value += iValue;
    }
}

public struct IntMinMax
{
    public int min;
    public int max;

    public IntMinMax(int a, int b)
    {
        min = a;
        max = b;
    }
}
