using UnityEngine;

/// <summary>
/// A bullet of the new boss: flies along the direction it is given when fired (SetDirection),
/// or its forward until then.
/// </summary>
public class NewBossBullet : BaseBulletItem
{
    private Vector3 m_vctDirection;

    public override void OnSpawn()
    {
        base.OnSpawn();
        m_vctDirection = transform.forward;
    }

    public void SetDirection(Vector3 vctDirection)
    {
        m_vctDirection = vctDirection.normalized;
    }

    protected override void Fly(float dDeltaTime)
    {
        transform.position += m_vctDirection * Speed * dDeltaTime;
    }
}
