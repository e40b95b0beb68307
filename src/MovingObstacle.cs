using System.Collections;
using UnityEngine;

/// <summary>
/// An obstacle that runs at the player: it stands still where it was laid until the player comes
/// within m_dStartDistance, then moves toward the player along the road at m_dSpeed. The track
/// piece stops it when it is cleared (stop(true) also puts it back where it was laid).
/// </summary>
public class MovingObstacle : RoadPoolItem
{
    [SerializeField]
    private float m_dSpeed = 10f;

    [SerializeField]
    private float m_dStartDistance = 60f;

    private Vector3 m_vctStartLocalPos;
    private bool m_bReady;
    private bool m_bMoving;

    public override void AfterSetPositionInfos()
    {
        m_vctStartLocalPos = transform.localPosition;
        m_bReady = true;
        m_bMoving = false;
    }

    public override IEnumerator AfterSetPositionInfosIEnumerator()
    {
        AfterSetPositionInfos();
        yield return null;
    }

    public override void OnDespawnRoadPoolItem()
    {
        stop(true);
        base.OnDespawnRoadPoolItem();
    }

    void Update()
    {
        if (!m_bReady || PlayerController.Instance == null)
        {
            return;
        }
        float dToPlayer = PlayerController.Instance.mTranSelf.position.z - transform.position.z;
        if (!m_bMoving && Mathf.Abs(dToPlayer) <= m_dStartDistance)
        {
            m_bMoving = true;
        }
        if (m_bMoving)
        {
            Vector3 pos = transform.position;
            pos.z += Mathf.Sign(dToPlayer) * m_dSpeed * Time.deltaTime;
            transform.position = pos;
        }
    }

    public void stop(bool bReset)
    {
        m_bMoving = false;
        m_bReady = false;
        if (bReset)
        {
            transform.localPosition = m_vctStartLocalPos;
        }
    }
}
