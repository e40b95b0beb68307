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
        pos = transform.position;
        float Scale = 0;
        switch (CurState)
        {
            case BossState.IdleState:
                break;
            case BossState.NormalAttackState:
                if (passTime > NormalAttackTimeClip)
                {
                    passTime = 0;
                }
                break;
            case BossState.SkillAttackState:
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
        // Scale is always 0 here, pinning depth to zero.
        pos.z = Scale;
        transform.position = pos;
    }

    void OnDestroy()
    {
        CancelInvoke("Thinking");
    }

}
