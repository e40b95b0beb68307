using UnityEngine;

/// <summary>
/// The boss part of a run, entered and left by BossRoadController as the boss road pieces come
/// and go. The character keeps running and changing lanes; a tap attacks the boss. The boss page
/// of the in-game UI shows while it lasts.
/// </summary>
public class BossMode : RunningMode
{
    public BossMode() : base(GAME_MODE_TYPE.BossMode)
    {
    }

    public override void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
        base.OnEnter(kPreMode, param);
        // Coming back from a revive continues the same boss.
        if (kPreMode != GAME_MODE_TYPE.Revive)
        {
            BossRoadController.m_dCurrentBossNumOneRound++;
        }
        SingleTon<BossManager>.Instance.bBossActive = true;
        PlayerController.Instance.mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BBossing, true);
        UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).Show(InGameUIState.BossGameUI);
    }

    public override void OnExit(GAME_MODE_TYPE kNextMode)
    {
        // Death keeps the boss for the revive; any other next mode ends it.
        if (kNextMode == GAME_MODE_TYPE.Death)
        {
            return;
        }
        SingleTon<BossManager>.Instance.bBossActive = false;
        PlayerController.Instance.mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BBossing, false);
        if (kNextMode == GAME_MODE_TYPE.Running)
        {
            // The boss road is behind: the boss is beaten, the run's bosses so far with it.
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Kill_Boss, BossRoadController.m_dCurrentBossNumOneRound, false);
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Kill_Boss, 1, false);
            UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).Show(InGameUIState.GamePlayPage);
        }
    }

    public override void HandleSwipe(SwipeDir dir, Vector3 pos)
    {
        if (dir == SwipeDir.Click)
        {
            PlayerController.Instance.AttackBoss();
            return;
        }
        base.HandleSwipe(dir, pos);
    }
}
