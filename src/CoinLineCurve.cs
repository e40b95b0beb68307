using System.Collections;
using UnityEngine;

/// <summary>
/// A line of m_iCoinNum coins from m_vctStartPos to m_vctEndPos that rises in an arc of
/// m_dCurveHeight at its middle, as over an obstacle to jump.
/// </summary>
public class CoinLineCurve : RoadPoolItem
{
    const string COIN_PREFAB_PATH = "Prefabs/Prop/GoldItem";

    [SerializeField]
    private Vector3 m_vctStartPos;

    [SerializeField]
    private Vector3 m_vctEndPos;

    [SerializeField]
    private float m_dCurveHeight = 0f;

    [SerializeField]
    private int m_iCoinNum = 5;

    public override void AfterSetPositionInfos()
    {
        for (int i = 0; i < m_iCoinNum; i++)
        {
            RoadPropItem kCoin = GenerateCoin(i);
            if (kCoin != null)
            {
                kCoin.AfterSetPositionInfos();
            }
        }
    }

    public override IEnumerator AfterSetPositionInfosIEnumerator()
    {
        for (int i = 0; i < m_iCoinNum; i++)
        {
            RoadPropItem kCoin = GenerateCoin(i);
            if (kCoin != null)
            {
                yield return kCoin.AfterSetPositionInfosIEnumerator();
            }
        }
    }

    /// <summary>
    /// Coin i of n lies at i/(n-1) of the line, raised by 4h·t·(1-t).
    /// </summary>
    public Vector3 GetCoinLocalPos(int i)
    {
        float t = m_iCoinNum > 1 ? (float)i / (m_iCoinNum - 1) : 0f;
        Vector3 pos = Vector3.Lerp(m_vctStartPos, m_vctEndPos, t);
        pos.y += 4f * m_dCurveHeight * t * (1f - t);
        return pos;
    }

    RoadPropItem GenerateCoin(int i)
    {
        RoadPropItem kCoin = RoadPackage.GenerateItem<RoadPropItem>(COIN_PREFAB_PATH, m_kBelongTrackPiece, this);
        if (kCoin == null)
        {
            return null;
        }
        Transform kTran = kCoin.transform;
        kTran.parent = transform;
        kTran.localPosition = GetCoinLocalPos(i);
        kTran.localRotation = Quaternion.identity;
        kTran.localScale = Vector3.one;
        kTran.gameObject.SetActive(true);
        return kCoin;
    }
}
