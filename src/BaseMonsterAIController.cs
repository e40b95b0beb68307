using UnityEngine;

/// <summary>
/// A monster's behaviour in the monster mode: idle until the player comes within the config's
/// AiTriggerDistance, then it moves ahead of the player, keeping NearestDistance, and attacks
/// every AttackClip seconds, playing its fight_01 clip, whose OnFireSkill event (MonsterPreLoader
/// adds it) fires its bullets at the player; an assault (its jump at the player) takes
/// ASSAULT_TIME, the length of the monsters' jump clip (MonsterPreLoader sets it).
/// </summary>
public class BaseMonsterAIController : MonoBehaviour
{
    public static float ASSAULT_TIME = 1f;

    protected MonsterModelController m_kModel;
    protected MONSTER_STATE m_kState = MONSTER_STATE.IDLE;
    protected float m_dStateTime;

    public MONSTER_STATE State
    {
        get { return m_kState; }
    }

    public void Init(MonsterModelController kModel)
    {
        m_kModel = kModel;
        ChangeState(MONSTER_STATE.IDLE);
    }

    protected void ChangeState(MONSTER_STATE kState)
    {
        m_kState = kState;
        m_dStateTime = 0;
    }

    protected virtual void Update()
    {
        if (m_kModel == null || m_kModel.Config == null || PlayerController.Instance == null)
        {
            return;
        }
        m_dStateTime += Time.deltaTime;
        Cfg_MonsterConfig kConfig = m_kModel.Config;
        float dDistance = Mathf.Abs(transform.position.z - PlayerController.Instance.mTranSelf.position.z);
        switch (m_kState)
        {
            case MONSTER_STATE.IDLE:
                if (dDistance <= kConfig.AiTriggerDistance)
                {
                    ChangeState(MONSTER_STATE.MOVE);
                }
                break;
            case MONSTER_STATE.MOVE:
                KeepAhead(kConfig);
                if (m_dStateTime >= Mathf.Max(1, kConfig.AttackClip))
                {
                    ChangeState(MONSTER_STATE.ATTACK);
                    m_kModel.Play("fight_01");
                }
                break;
            case MONSTER_STATE.ATTACK:
                KeepAhead(kConfig);
                ChangeState(MONSTER_STATE.MOVE);
                break;
            case MONSTER_STATE.ASSAULT:
                if (m_dStateTime >= ASSAULT_TIME)
                {
                    ChangeState(MONSTER_STATE.MOVE);
                }
                break;
        }
    }

    /// <summary>
    /// The fight_01 clip's event: the config's SpecialAttack bullets at SpecialAttackRate %, else its
    /// NormalAttack bullets (BulletPreLoader, by their Ids), each worth ATK, fired at the player.
    /// </summary>
    void OnFireSkill()
    {
        Cfg_MonsterConfig kConfig = m_kModel.Config;
        LIntArr arrBullets = Random.Range(0, 100) < kConfig.SpecialAttackRate ? kConfig.SpecialAttack : kConfig.NormalAttack;
        Vector3 vctTarget = PlayerController.Instance.mTranSelf.position + Vector3.up * PlayerController.PlayerHigh;
        for (int i = 0; i < arrBullets.Length; i++)
        {
            BaseBulletItem kBullet = BulletPreLoader.Instance.SpawnBullet(arrBullets[i].ToString());
            if (kBullet != null)
            {
                kBullet.transform.position = transform.position + Vector3.up * PlayerController.PlayerHigh;
                kBullet.transform.forward = vctTarget - kBullet.transform.position;
                kBullet.Damage = (int)kConfig.ATK;
            }
        }
    }

    void KeepAhead(Cfg_MonsterConfig kConfig)
    {
        Transform kPlayer = PlayerController.Instance.mTranSelf;
        Vector3 pos = transform.position;
        pos.z = kPlayer.position.z + kPlayer.forward.z * kConfig.NearestDistance;
        transform.position = pos;
    }
}
