/*
 * Once in Awake, sets this object's particle start speed to the Speed of an enclosing bullet times
 * _speedMultiplier. A NewBossBullet is checked second, so it overrides a Bullet.
 */
using UnityEngine;

public class BulletParticleSystem : MonoBehaviour
{

    [SerializeField]
    float _speedMultiplier;

    void Awake()
    {
        var bullet = NGUITools.FindInParents<Bullet>(transform);
        if (bullet != null)
            GetComponent<ParticleSystem>().startSpeed = bullet.Speed * _speedMultiplier;

        var bossBullet = NGUITools.FindInParents<NewBossBullet>(transform);
        if (bossBullet != null)
            GetComponent<ParticleSystem>().startSpeed = bossBullet.Speed * _speedMultiplier;
    }
}
