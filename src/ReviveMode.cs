using System;
using UnityEngine;

/// <summary>
/// Back on the road after a death. The first death of a run is revived free by a pet with the
/// revive skill; every other revive costs gems, doubling each time (1, 2, 4, 8, 16; ReviveUI allows
/// five). The character stands up during REVIVE_TIME, then the run goes on in the mode it died in.
/// </summary>
public class ReviveMode : BaseGameMode
{
    public const float REVIVE_TIME = 1f;

    private static readonly int[] m_arrReviveGemNum = new int[] { 1, 2, 4, 8, 16 };

    /// <summary>
    /// Revives paid for in this run.
    /// </summary>
    public static int currentGameReviveCount = 0;

    private static bool m_bPetReviveUsed = false;

    public Action mOnReviveAction;

    private float m_dReviveTime;

    public override GAME_MODE_TYPE ModeType
    {
        get { return GAME_MODE_TYPE.Revive; }
    }

    public static void OnStartGame()
    {
        currentGameReviveCount = 0;
        m_bPetReviveUsed = false;
    }

    public static int GetCurrentReviveNeedGemNum()
    {
        if (SingleTon<PetSkillManager>.Instance.PetReviveActive && !m_bPetReviveUsed)
        {
            return 0;
        }
        int iIndex = Mathf.Min(currentGameReviveCount, m_arrReviveGemNum.Length - 1);
        return m_arrReviveGemNum[iIndex];
    }

    public override void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
        m_dReviveTime = 0;
        if (GetCurrentReviveNeedGemNum() == 0)
        {
            m_bPetReviveUsed = true;
            SingleTon<PetSkillManager>.Instance.TriggerSkillRevive(false);
        }
        else
        {
            currentGameReviveCount++;
        }

        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Revive_InGame, 1, false);
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Revive, 1);

        PlayerController.Instance.Revive();
        // Back on the road where it fell, the character flies out of harm's way on the MagicFly
        // prop for its configured time.
        InputController.Instance.TriggerReviveBuff();
        SingletonOnAwake<CameraController>.Instance.OnReviveBegin();
        if (mOnReviveAction != null)
        {
            mOnReviveAction();
        }
    }

    public override void Update()
    {
        m_dReviveTime += Time.deltaTime;
        if (m_dReviveTime >= REVIVE_TIME)
        {
            DeathMode kDeathMode = (DeathMode)ISingleton<GameController>.Instance.GetGameModeByModeType(GAME_MODE_TYPE.Death);
            ISingleton<GameController>.Instance.ChangeMode(kDeathMode.ModeBeforeDeath);
        }
    }
}
