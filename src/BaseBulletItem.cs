using UnityEngine;

/// <summary>
/// A pooled bullet of a monster or boss (BulletPreLoader). OnSpawn readies it when it leaves the
/// pool, OnDesapwn when it goes back; it flies at Speed until it hits the player (for Damage) or its
/// life of m_dLifeTime is over, and then goes back to the pool itself.
/// </summary>
public class BaseBulletItem : MonoBehaviour
{
    public float Speed = 20f;

    /// <summary>
    /// Life the player loses to a hit.
    /// </summary>
    public int Damage = 1;

    [SerializeField]
    protected float m_dLifeTime = 5f;

    protected float m_dPassTime;
    protected bool m_bFlying;

    public virtual void OnSpawn()
    {
        m_dPassTime = 0;
        m_bFlying = true;
        NGUITools.SetActive(gameObject, true);
    }

    public virtual void OnDesapwn()
    {
        m_bFlying = false;
    }

    protected virtual void Update()
    {
        if (!m_bFlying)
        {
            return;
        }
        m_dPassTime += Time.deltaTime;
        Fly(Time.deltaTime);
        if (m_dPassTime >= m_dLifeTime)
        {
            BulletPreLoader.Instance.DespawnBullet(this);
        }
    }

    /// <summary>
    /// A bullet that reaches the player's body hurts it and goes back to the pool.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (m_bFlying && collider.GetComponent<PlayerController>() != null)
        {
            PlayerController.Instance.HurtByBoss(Damage);
            BulletPreLoader.Instance.DespawnBullet(this);
        }
    }

    /// <summary>
    /// One frame of flight: straight along the bullet's forward.
    /// </summary>
    protected virtual void Fly(float dDeltaTime)
    {
        transform.position += transform.forward * Speed * dDeltaTime;
    }
}
