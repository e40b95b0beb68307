/*
 * Picks up road items with a trigger collider on the character. On trigger entry it finds the
 * RoadBaseItem in the touched object's parents and, depending on this controller's TriggerType and
 * the item's PROP_TYPE, picks the item, pulls it toward the player, or turns gold into double
 * gold. A static table keyed by TriggerType lets other code reach one controller per type to
 * change or reset its sphere radius or switch its collider off. Awake stores the sphere radius as
 * the default range, and ExcutePick compares the current radius against it to choose between an
 * immediate pick and a fly-to-player.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterPickItemController : MonoBehaviour
{
    /// <summary>
    /// One controller per TriggerType. Later instances with a type already in the table are not
    /// registered. A controller removes its own entry when it is destroyed.
    /// </summary>
    private static Dictionary<TriggerType, CharacterPickItemController> m_staticPickItemControllerList =
        new Dictionary<TriggerType, CharacterPickItemController>();

    [SerializeField] private TriggerType m_TriggerType;
    private Collider m_kPickCollider;
    /// <summary>
    /// Stays 0 when the collider is not a SphereCollider.
    /// </summary>
    private float m_dDefaultPickRange;

    public float DefaultPickRange
    {
        get
        {
            return m_dDefaultPickRange;
        }
    }

    void Awake()
    {
        m_kPickCollider = GetComponent<Collider>();
        if (m_kPickCollider is SphereCollider)
        {
            m_dDefaultPickRange = (m_kPickCollider as SphereCollider).radius;
        }

        // The first instance to run Awake for a type wins. Later duplicates still react to
        // triggers but cannot be reached through GetPickController or ResetAllPickController.
        if (!m_staticPickItemControllerList.ContainsKey(m_TriggerType))
            m_staticPickItemControllerList.Add(m_TriggerType, this);
    }

    void OnDestroy()
    {
        CharacterPickItemController kRegistered;
        // The identity check stops a destroyed duplicate from removing the instance that is
        // actually registered.
        if (m_staticPickItemControllerList.TryGetValue(m_TriggerType, out kRegistered) &&
            ReferenceEquals(kRegistered, this))
        {
            m_staticPickItemControllerList.Remove(m_TriggerType);
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        RoadBaseItem kRoadBaseItem = NGUITools.FindInParents<RoadBaseItem>(collider.transform);
        if (kRoadBaseItem != null)
        {
            if (kRoadBaseItem is RoadPropItem)
            {
                RoadPropItem kRoadPropItem = kRoadBaseItem as RoadPropItem;
                // Coin-like items (Gold, Silver, PointStar) go only to CircleSearchGold and
                // MagicJumpGold triggers, and other props only to Prop triggers. A Silver item
                // touching a Silver2Gold trigger matches no branch and is left alone.
                if ((kRoadPropItem.ItemType == PROP_TYPE.Gold ||
                     kRoadPropItem.ItemType == PROP_TYPE.Silver ||
                     kRoadPropItem.ItemType == PROP_TYPE.PointStar) &&
                    (m_TriggerType == TriggerType.CircleSearchGold ||
                     m_TriggerType == TriggerType.MagicJumpGold))
                {
                    ExcutePick(kRoadBaseItem);
                }
                else if (kRoadPropItem.ItemType != PROP_TYPE.Gold &&
                         kRoadPropItem.ItemType != PROP_TYPE.Silver &&
                         kRoadPropItem.ItemType != PROP_TYPE.PointStar &&
                         m_TriggerType == TriggerType.Prop)
                {
                    ExcutePick(kRoadBaseItem);
                }
                else if (kRoadPropItem.ItemType == PROP_TYPE.Gold &&
                         m_TriggerType == TriggerType.Silver2Gold)
                {
                    // Only runs when the Gold item is also a RoadGoldItem; otherwise the cast
                    // gives null and nothing happens.
                    RoadGoldItem kRoadPropItemTemp = kRoadPropItem as RoadGoldItem;
                    if (kRoadPropItemTemp != null)
                    {
                        kRoadPropItemTemp.ChangeItem2DoubleGold();
                    }
                }
            }
            else if (kRoadBaseItem is RoadGamingItem &&
                     m_TriggerType == TriggerType.Prop)
            {
                ExcutePick(kRoadBaseItem);
            }
        }
    }

    void ExcutePick(RoadBaseItem kRoadBaseItem)
    {
        float radius = 0;
        if (m_kPickCollider is SphereCollider)
        {
            radius = (m_kPickCollider as SphereCollider).radius;
            // Uses exact float comparison. Example: with a default radius of 1 and a range widened
            // to 5, items fly to the player. Once ResetPickRange writes back the stored value,
            // pickups are direct again.
            if (radius != m_dDefaultPickRange)
            {
                kRoadBaseItem.Fly2Player(null);
            }
            else
            {
                kRoadBaseItem.OnPick();
            }
        }
        else
        {
            kRoadBaseItem.Fly2Player(null);
        }
    }

    public void ResetPickRange()
    {
        UpdatePickRange(m_dDefaultPickRange);
    }

    public void SetColliderState(bool enable)
    {
        m_kPickCollider.enabled = enable;
    }

    public void UpdatePickRange(float dRange)
    {
        // Range changes have no effect on non-sphere colliders.
        if (m_kPickCollider != null && m_kPickCollider is SphereCollider)
        {
            (m_kPickCollider as SphereCollider).radius = dRange;
        }
    }

    public TriggerType GetTriggerType
    {
        get
        {
            return m_TriggerType;
        }
    }

    public static void ResetAllPickController()
    {
        foreach (var kValuePair in m_staticPickItemControllerList)
        {
            // Silver2Gold and MagicJumpGold controllers are switched off rather than resized.
            // Nothing here switches them back on.
            if (kValuePair.Key != TriggerType.Silver2Gold &&
                kValuePair.Key != TriggerType.MagicJumpGold)
            {
                kValuePair.Value.ResetPickRange();
            }
            else
            {
                kValuePair.Value.SetColliderState(false);
            }
        }
    }

    public static CharacterPickItemController GetPickController(TriggerType type)
    {
        CharacterPickItemController kCharacterPickItemController = null;
        // Gives null when no controller has registered for the type.
        if (m_staticPickItemControllerList.TryGetValue(type, out kCharacterPickItemController))
            return kCharacterPickItemController;
        return null;
    }
}
