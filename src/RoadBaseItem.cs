using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Something on the road that the character picks up. CharacterPickItemController's trigger picks
/// it on the spot (OnPick), or, while a magnet widens its range, lets it fly to the player first
/// (Fly2Player) and picks it on arrival. A flying item is not sent flying again.
/// </summary>
public class RoadBaseItem : RoadPoolItem
{
    /// <summary>
    /// Speed of an item flying to the player, well above the character's top speed.
    /// </summary>
    public const float FLY_SPEED = 40f;

    /// <summary>
    /// Closer than this to the player's chest the flying item counts as arrived.
    /// </summary>
    const float FLY_ARRIVE_DISTANCE = 0.5f;

    protected bool m_bFlying;

    public override void OnSpawnRoadPoolItem(TrackPiece kBelongTrackPiece, RoadPoolItem kParent)
    {
        base.OnSpawnRoadPoolItem(kBelongTrackPiece, kParent);
        m_bFlying = false;
    }

    public override void OnDespawnRoadPoolItem()
    {
        base.OnDespawnRoadPoolItem();
        StopAllCoroutines();
        m_bFlying = false;
    }

    /// <summary>
    /// 拾取
    /// </summary>
    public virtual void OnPick()
    {
    }

    /// <summary>
    /// Flies to the player, then calls kOnArrive (if any) and OnPick.
    /// </summary>
    public void Fly2Player(Action kOnArrive)
    {
        if (m_bFlying)
        {
            return;
        }
        m_bFlying = true;
        StartCoroutine(FlyThread(kOnArrive));
    }

    IEnumerator FlyThread(Action kOnArrive)
    {
        Transform kTran = transform;
        while (true)
        {
            Vector3 vctTarget = PlayerController.Instance.mTranSelf.position + Vector3.up * PlayerController.PlayerHigh;
            kTran.position = Vector3.MoveTowards(kTran.position, vctTarget, FLY_SPEED * Time.deltaTime);
            if (Vector3.Distance(kTran.position, vctTarget) <= FLY_ARRIVE_DISTANCE)
            {
                break;
            }
            yield return null;
        }
        m_bFlying = false;
        if (kOnArrive != null)
        {
            kOnArrive();
        }
        OnPick();
    }
}
