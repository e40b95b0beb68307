/*
 * Fires player skill bullets from this object's position, aimed by the yaw of FollowObj, each
 * spawned through SkillControl with a five-second recycle timer. The SkillType.单体攻击 case fires one
 * bullet at once, while SkillType.序列攻击 runs XuLieAttack to fire a fan of bullets one after
 * another.
 */
using UnityEngine;
using System.Collections;

public class PlayerSkillCreater : MonoBehaviour 
{
    public Transform FollowObj;

    Cfg_PlayerSkillConfig playerSkillConfig;

    public int Demage;
    public SkillType skillType;

    public int BulletNum = 9;//子弹个数

    public string bulletPath;
    public float angleClip;
    public float timeClip;


	public void PlayEffect(Cfg_PlayerSkillConfig config)
    {
        playerSkillConfig = config;

        switch (skillType)
        {
            case SkillType.单体攻击:
                {
                    Transform childSkillTf = ISingleton<SkillControl>.Instance.CreateEffect(bulletPath, null, 5, this.transform.position, new Quaternion());
                    PlayerBullet bullet = childSkillTf.GetComponent<PlayerBullet>();
                    bullet.angle = FollowObj.transform.localEulerAngles.y;
                    bullet.Init(this.bulletPath, Demage);
                }
                break;
            case SkillType.序列攻击:
                {
                    StartCoroutine(XuLieAttack());
                }
                break;
        }
	}

    IEnumerator XuLieAttack()
    {
        int i = BulletNum;
        // Integer division centres the fan: with 9 bullets the offsets run from -4 to +4 times
        // angleClip, while 8 bullets run from -4 to +3.
        float StartAngle = -BulletNum / 2 * angleClip;
        while (i > 0)
        {
            Transform childSkillTf = ISingleton<SkillControl>.Instance.CreateEffect(bulletPath, null, 5, this.transform.position, new Quaternion());
            PlayerBullet bullet = childSkillTf.GetComponent<PlayerBullet>();
            bullet.angle = FollowObj.transform.localEulerAngles.y + StartAngle;
            StartAngle += angleClip;
            bullet.Init(this.bulletPath,Demage);
            i--;
            yield return new WaitForSeconds(timeClip);
        }
    }

    void OnDestroy()
    {
        // Stops any sequence in progress so no bullets spawn after this object is destroyed.
        StopAllCoroutines();
    }

}
