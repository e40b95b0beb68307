using UnityEngine;

/// <summary>
/// 魔晶跳跃: while it lasts the character bounds along in jumps of MAGIC_JUMP_HEIGHT, one after
/// another, and its MagicJumpGold trigger picks the coins it passes over.
/// </summary>
public class MagicJumpItemEffect : BasePropItemEffect
{
    public const float MAGIC_JUMP_HEIGHT = 6f;

    private float m_dNextJumpTime;

    public override PROP_TYPE PropType
    {
        get { return PROP_TYPE.MagicJump; }
    }

    /// <summary>
    /// Time of one jump of MAGIC_JUMP_HEIGHT, up and down again.
    /// </summary>
    public static float JumpTime
    {
        get { return 2f * Mathf.Sqrt(2f * MAGIC_JUMP_HEIGHT / PlayerController.DEFAULT_GRAVITY); }
    }

    public override void OnStart()
    {
        SetGoldTrigger(true);
        m_dNextJumpTime = 0;
    }

    protected override void OnUpdate(float dDeltaTime)
    {
        if (m_dPassTime >= m_dNextJumpTime && PlayerController.Instance != null && !PlayerController.Instance.IsDead)
        {
            PlayerController.Instance.OnJump(MAGIC_JUMP_HEIGHT);
            m_dNextJumpTime = m_dPassTime + JumpTime;
        }
    }

    public override void OnEnd()
    {
        SetGoldTrigger(false);
    }

    static void SetGoldTrigger(bool bEnable)
    {
        CharacterPickItemController kController = CharacterPickItemController.GetPickController(TriggerType.MagicJumpGold);
        if (kController != null)
        {
            kController.SetColliderState(bEnable);
        }
    }
}
