using UnityEngine;

public class BossAI : MonoBehaviour
{
    public enum BossState
    {
        IdleState,
        MoveState,
        NormalAttackState,
        SkillAttackState,
        Max,

    }

    private const float NormalAttackTimeClip = 1f;   
    private const float SkillAttackTimeClip = 1f;
    //特性
    public int Life;
    public int Attack;
    public float MoveSpeed = 2f;
    public GameObject[] NormalSkills;
    public GameObject[] BigSkills;
    //构成左右摆动
    //0左 1右
    private int Direction;
    private Vector3 pos;
    private BossState CurState;
    private float passTime;

    //思考三秒一次
    private void Thinking()
    {
        // The int overload excludes the upper bound, so Max is never chosen and each of the four
        // states has equal odds.
        int randState = Random.Range(0, (int)BossState.Max);
        CurState = (BossState)randState;
    }

    // Use this for initialization
    void Start()
    {
        // Called by name, so renaming Thinking silently stops decisions. Until the first call
        // after three seconds, the boss stays in IdleState.
        InvokeRepeating("Thinking", 3f, 3f);
    }

    // Update is called once per frame
    void Update()
    {
        passTime += Time.deltaTime;
        pos = transform.localPosition;
        float Scale = 0;
        switch (CurState)
        {
            case BossState.IdleState:
                break;
            case BossState.NormalAttackState:
                if (passTime > NormalAttackTimeClip)
                {
                    passTime = 0;
                    Fire(NormalSkills);
                }
                break;
            case BossState.SkillAttackState:
                if (passTime > SkillAttackTimeClip)
                {
                    passTime = 0;
                    Fire(BigSkills);
                }
                break;
            case BossState.MoveState:
                //左右摆动
                if (Direction == 0)
                {
                    // Tested before this frame's step, so x can pass ±2 by one step before
                    // turning.
                    if (transform.position.x < -2f)
                    {
                        Direction = 1;
                    }
                    pos.x -= MoveSpeed * Time.deltaTime;
                }
                if (Direction == 1)
                {
                    if (transform.position.x > 2f)
                    {
                        Direction = 0;
                    }
                    pos.x += MoveSpeed * Time.deltaTime;
                }
                break;

        }
        // Scale is always 0 here, pinning depth to that of the parent, which BossMode keeps ahead
        // of the player.
        pos.z = Scale;
        transform.localPosition = pos;
    }

    /// <summary>
    /// 向玩家发射技能: one bullet of each of the skill's bullets (BulletPreLoader), worth Attack,
    /// straight back along the road at the player running up.
    /// </summary>
    void Fire(GameObject[] arrSkills)
    {
        for (int i = 0; i < arrSkills.Length; i++)
        {
            NewBossBullet kBullet = BulletPreLoader.Instance.SpawnBullet(arrSkills[i].GetComponent<BaseBulletItem>()) as NewBossBullet;
            if (kBullet != null)
            {
                kBullet.transform.position = transform.position + Vector3.up * PlayerController.PlayerHigh;
                kBullet.SetDirection(-PlayerController.Instance.mTranSelf.forward);
                kBullet.Damage = Attack;
            }
        }
    }

    /// <summary>
    /// 受到伤害: out of life, the boss is beaten and its road comes to its end.
    /// </summary>
    public void GetHurt(int iHurt)
    {
        Life -= iHurt;
        if (Life <= 0)
        {
            gameObject.SetActive(false);
            BossRoadController.TriggerGenerateBossEndRoad();
        }
    }

    /// <summary>
    /// The attack pets' bullets hurt the boss while the fight goes on, not while the player lies
    /// dead or gets up (the pets fire on).
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        PlayerBullet kBullet = collider.GetComponent<PlayerBullet>();
        if (kBullet != null && ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.BossMode))
        {
            GetHurt(kBullet.Demage);
        }
    }

    void OnDestroy()
    {
        CancelInvoke("Thinking");
    }

}
