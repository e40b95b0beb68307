using UnityEngine;

/// <summary>
/// A monster's bullet: flies straight along its forward (DirectionBullet), or toward the point
/// the player stood at when it was fired (PointBullet).
/// </summary>
public class Bullet : BaseBulletItem
{
    public BulletType m_kBulletType = BulletType.DirectionBullet;

    private Vector3 m_vctTargetPos;

    public override void OnSpawn()
    {
        base.OnSpawn();
        if (PlayerController.Instance != null)
        {
            m_vctTargetPos = PlayerController.Instance.mTranSelf.position + Vector3.up * PlayerController.PlayerHigh;
        }
    }

    protected override void Fly(float dDeltaTime)
    {
        if (m_kBulletType == BulletType.PointBullet)
        {
            transform.position = Vector3.MoveTowards(transform.position, m_vctTargetPos, Speed * dDeltaTime);
        }
        else
        {
            base.Fly(dDeltaTime);
        }
    }
}
