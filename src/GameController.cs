using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mode machine of a run over GAME_MODE_TYPE: MainPaging -> PreGame -> Running (BossMode and
/// MonsterMode as BossRoadController switches them) -> Death -> Revive -> back, or the result page.
/// Input arrives through HandleSwipe and HandleDoubleTap and goes to the current mode. Pausing is
/// kept apart from the modes, so the run resumes in the mode it was paused in.
/// </summary>
public class GameController : ISingleton<GameController>
{
    private Dictionary<GAME_MODE_TYPE, BaseGameMode> m_dicGameModes = CreateGameModes();

    private BaseGameMode m_kCurrentMode;
    private GAME_MODE_TYPE m_kCurrentModeType = GAME_MODE_TYPE.None;

    private bool m_bHasStartedGame = false;
    private bool m_bHasPausedGame = false;

    static Dictionary<GAME_MODE_TYPE, BaseGameMode> CreateGameModes()
    {
        Dictionary<GAME_MODE_TYPE, BaseGameMode> dicModes = new Dictionary<GAME_MODE_TYPE, BaseGameMode>();
        BaseGameMode[] arrModes = new BaseGameMode[]
        {
            new MainPagingMode(),
            new PreGameMode(),
            new RunningMode(GAME_MODE_TYPE.Running),
            new RunningMode(GAME_MODE_TYPE.MonsterMode),
            new RunningMode(GAME_MODE_TYPE.MagicFly),
            new RunningMode(GAME_MODE_TYPE.SpringJump),
            new BossMode(),
            new DeathMode(),
            new ReviveMode(),
        };
        for (int i = 0; i < arrModes.Length; i++)
        {
            dicModes.Add(arrModes[i].ModeType, arrModes[i]);
        }
        return dicModes;
    }

    /// <summary>
    /// True from PreGame until the result page shows.
    /// </summary>
    public bool HasStartedGame
    {
        get { return m_bHasStartedGame; }
    }

    public bool HasPausedGame
    {
        get { return m_bHasPausedGame; }
    }

    public GAME_MODE_TYPE CurrentModeType
    {
        get { return m_kCurrentModeType; }
    }

    /// <summary>
    /// GamePauseMode answers whether the game is paused, whatever mode it was paused in.
    /// </summary>
    public bool IsCurrentModeType(GAME_MODE_TYPE kType)
    {
        if (kType == GAME_MODE_TYPE.GamePauseMode)
        {
            return m_bHasPausedGame;
        }
        return m_kCurrentModeType == kType;
    }

    public BaseGameMode GetGameModeByModeType(GAME_MODE_TYPE kType)
    {
        BaseGameMode kMode = null;
        m_dicGameModes.TryGetValue(kType, out kMode);
        return kMode;
    }

    /// <summary>
    /// Scene "Game" starts in the town, on the main page, unless a mode was entered before. A new
    /// player starts on the cartoon, whose go button opens the main page. The selected pet's skills
    /// are ready from then on (PetSkillManager follows a change of pet).
    /// </summary>
    void Start()
    {
        SingleTon<PetSkillManager>.Instance.Init();
        if (m_kCurrentModeType == GAME_MODE_TYPE.None)
        {
            ChangeMode(GAME_MODE_TYPE.MainPaging);
            UIManager.Open(NewGuideSaveData.IsNewGame ? UIPage.CartoonPage : UIPage.MainPage);
        }
    }

    /// <summary>
    /// Leaves the current mode and enters kType; None leaves every mode. A mode may change the mode
    /// again from its OnEnter.
    /// </summary>
    public void ChangeMode(GAME_MODE_TYPE kType, object param = null)
    {
        GAME_MODE_TYPE kPreModeType = m_kCurrentModeType;
        if (m_kCurrentMode != null)
        {
            m_kCurrentMode.OnExit(kType);
        }
        m_kCurrentModeType = kType;
        m_kCurrentMode = GetGameModeByModeType(kType);
        if (kType == GAME_MODE_TYPE.PreGame)
        {
            m_bHasStartedGame = true;
        }
        if (m_kCurrentMode != null)
        {
            m_kCurrentMode.OnEnter(kPreModeType, param);
        }
    }

    void Update()
    {
        if (m_kCurrentMode != null)
        {
            m_kCurrentMode.Update();
        }
    }

    public void HandleSwipe(SwipeDir dir, Vector3 pos)
    {
        if (m_bHasPausedGame || m_kCurrentMode == null)
        {
            return;
        }
        m_kCurrentMode.HandleSwipe(dir, pos);
    }

    public void HandleDoubleTap()
    {
        if (m_bHasPausedGame || m_kCurrentMode == null)
        {
            return;
        }
        m_kCurrentMode.HandleDoubleTap();
    }

    public void PauseGame()
    {
        m_bHasPausedGame = true;
    }

    public void UnPauseGame()
    {
        m_bHasPausedGame = false;
    }

    /// <summary>
    /// The result page has opened: the run is over, its distance, time and score count for the
    /// quests and its score for the achievements (saved with the props the run used), and its
    /// modes are left (a boss it ended in too).
    /// </summary>
    public void OnGameResultShow()
    {
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Run_Distance, GameRoundInfo.mRunDistance.Value, false);
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Run_Distance, GameRoundInfo.mRunDistance.Value, false);
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Run_Time, GameRoundInfo.mPlayTime.Value, false);
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Get_Score, GameRoundInfo.Score.Value, false);
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Get_Score, GameRoundInfo.Score.Value);
        AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Single_Get_Score, Mathf.FloorToInt(GameRoundInfo.Score.Value));
        AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Get_Score, Mathf.FloorToInt(GameRoundInfo.Score.Value), true);
        m_bHasStartedGame = false;
        m_bHasPausedGame = false;
        ChangeMode(GAME_MODE_TYPE.None);
        SingleTon<PetSkillManager>.Instance.OnEndGame();
        ((BossMode)GetGameModeByModeType(GAME_MODE_TYPE.BossMode)).EndBoss();
    }

    /// <summary>
    /// The result page has closed: the road, camera and character go back to the town. The result
    /// page also calls it after its replay button has already started the next run, which is left
    /// running.
    /// </summary>
    public void EndGame()
    {
        if (m_bHasStartedGame)
        {
            return;
        }
        ChangeMode(GAME_MODE_TYPE.MainPaging);
    }
}
