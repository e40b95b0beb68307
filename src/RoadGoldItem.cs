using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A coin on the road. Picked, it adds its worth to the run's gold (GameRoundInfo): one, or two
/// once MagicGold's trigger turned it into a double coin; and it charges the pet's skill. While the thief runs off with the coins
/// (ThiefContainer.m_bHideAllGoldItems) a coin laid on the road starts hidden and waits in
/// m_staticListNeed2ShowByThief until the thief throws it back (OnShowPropByThief).
/// </summary>
public class RoadGoldItem : RoadPropItem
{
    public static List<RoadGoldItem> m_staticListNeed2ShowByThief = new List<RoadGoldItem>();

    /// <summary>
    /// Scale of the model of a double coin.
    /// </summary>
    const float DOUBLE_GOLD_SCALE = 1.5f;

    private int m_iGoldNum = 1;
    private Vector3 m_vctRotateObjectStartScale = Vector3.one;

    public override void Awake()
    {
        base.Awake();
        if (m_kRotateObject != null)
        {
            m_vctRotateObjectStartScale = m_kRotateObject.localScale;
        }
    }

    public override void OnSpawnRoadPoolItem(TrackPiece kBelongTrackPiece, RoadPoolItem kParent)
    {
        base.OnSpawnRoadPoolItem(kBelongTrackPiece, kParent);
        m_iGoldNum = 1;
        if (m_kRotateObject != null)
        {
            m_kRotateObject.localScale = m_vctRotateObjectStartScale;
        }
    }

    public override void OnDespawnRoadPoolItem()
    {
        base.OnDespawnRoadPoolItem();
        m_staticListNeed2ShowByThief.Remove(this);
    }

    /// <summary>
    /// Placed on the road: hidden for the thief to throw back while he runs off with the coins.
    /// </summary>
    public override void AfterSetPositionInfos()
    {
        ThiefContainer kThief = FindObjectOfType<ThiefContainer>();
        if (kThief != null && kThief.m_bHideAllGoldItems && m_kRotateObject != null)
        {
            NGUITools.SetActive(m_kRotateObject.gameObject, false);
            if (!m_staticListNeed2ShowByThief.Contains(this))
            {
                m_staticListNeed2ShowByThief.Add(this);
            }
        }
    }

    public override System.Collections.IEnumerator AfterSetPositionInfosIEnumerator()
    {
        AfterSetPositionInfos();
        yield return null;
    }

    /// <summary>
    /// The thief threw the coin back: it shows at its place again.
    /// </summary>
    public void OnShowPropByThief()
    {
        m_staticListNeed2ShowByThief.Remove(this);
        if (m_kRotateObject != null)
        {
            m_kRotateObject.localPosition = m_vctRotateObjectStartPos;
            NGUITools.SetActive(m_kRotateObject.gameObject, true);
        }
    }

    /// <summary>
    /// MagicGold's trigger touched the coin: it is worth MagicGoldEffect.GoldMulti and shows larger.
    /// </summary>
    public void ChangeItem2DoubleGold()
    {
        m_iGoldNum = MagicGoldEffect.GoldMulti;
        if (m_kRotateObject != null)
        {
            m_kRotateObject.localScale = m_vctRotateObjectStartScale * DOUBLE_GOLD_SCALE;
        }
    }

    /// <summary>
    /// A coin still hidden for the thief can't be picked.
    /// </summary>
    public override void OnPick()
    {
        if (m_staticListNeed2ShowByThief.Contains(this))
        {
            return;
        }
        GameRoundInfo.AddGold(m_iGoldNum);
        // Each coin charges the pet's skill (PetSkillManager.AddEnergy).
        EventDispatcher.GameWorld.DispatchEvent("PET_ADD_ENERGY", m_iGoldNum);
        OnPickPropItemSound(false);
        RoadPackage.DespawnRoadPoolItem(this);
    }
}
