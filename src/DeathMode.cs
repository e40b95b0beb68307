using UnityEngine;

/// <summary>
/// The character lies on the road. After ReviveUI.WAIT_TIME the revive page is offered (it ends
/// the run itself when no revive is left); a duel that ran out of time goes straight to its
/// result.
/// </summary>
public class DeathMode : BaseGameMode
{
    /// <summary>
    /// How the last death happened; ReviveUI reads it to return to the boss page after a revive.
    /// </summary>
    public static DEATH_TYPE mDeathType = DEATH_TYPE.None;

    private float m_dDeathTime;
    private bool m_bHandled;
    private GAME_MODE_TYPE m_kModeBeforeDeath = GAME_MODE_TYPE.Running;

    public override GAME_MODE_TYPE ModeType
    {
        get { return GAME_MODE_TYPE.Death; }
    }

    /// <summary>
    /// The mode the character died in, which a revive returns to.
    /// </summary>
    public GAME_MODE_TYPE ModeBeforeDeath
    {
        get { return m_kModeBeforeDeath; }
    }

    public override void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
        m_dDeathTime = 0;
        m_bHandled = false;
        m_kModeBeforeDeath = kPreMode == GAME_MODE_TYPE.BossMode || kPreMode == GAME_MODE_TYPE.MonsterMode
            ? kPreMode : GAME_MODE_TYPE.Running;
        SingletonOnAwake<CameraController>.Instance.Shake();
    }

    public override void Update()
    {
        if (m_bHandled)
        {
            return;
        }
        m_dDeathTime += Time.deltaTime;
        if (m_dDeathTime < ReviveUI.WAIT_TIME)
        {
            return;
        }
        m_bHandled = true;
        if (mDeathType == DEATH_TYPE.PvpTimeout)
        {
            ReviveUI.OnGameOver(false);
        }
        else
        {
            ReviveUI.OpenReviveUI(ReviveMode.GetCurrentReviveNeedGemNum());
        }
    }
}
