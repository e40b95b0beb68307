using UnityEngine;

/// <summary>
/// The few moments before a run: the round is reset (props of an earlier run end), the character,
/// road and camera are readied and the in-game page opens. The character plays its idle-to-run
/// clip; when the animator enters the running state (CharacterStateMachine sets READY_2_RUN), or
/// at the latest after the clip's length, the run starts.
/// </summary>
public class PreGameMode : BaseGameMode
{
    /// <summary>
    /// Length of the idle-to-run clip, the longest the game waits for the animator.
    /// </summary>
    public const float MAX_READY_TIME = 1f;

    public static bool READY_2_RUN = false;

    private float m_dReadyTime;

    public override GAME_MODE_TYPE ModeType
    {
        get { return GAME_MODE_TYPE.PreGame; }
    }

    public override void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
        READY_2_RUN = false;
        m_dReadyTime = 0;

        GameRoundInfo.OnStartGame();
        // The run's goal tasks start again from the first.
        GamingTaskData.InitGamingTaskData();
        GamingTaskData.CurrentTaskIndex = 0;
        PropItemEffectManager.ClearItemEffect();
        ReviveMode.OnStartGame();
        DeathMode.mDeathType = DEATH_TYPE.None;
        BossRoadController.OnStartGame();
        SingleTon<BossManager>.Instance.bBossActive = false;
        SingleTon<PetSkillManager>.Instance.OnStartGame();
        CollectExchangeGenerator.OnStartGame();
        RoadRedPocketItem.OnStartGame();

        RoadController.Instance.OnStartGame();
        PlayerController.Instance.OnStartGame();
        SingletonOnAwake<CameraController>.Instance.OnStartGame();

        Sound kSound = Random.Range(0, 2) == 1 ? Sound.InGameNormal1 : Sound.InGameNormal2;
        SingletonOnAwake<AudioManager>.Instance.PlayBackgroundMusic(kSound, false, 0.4f, 1f);

        UIManager.Open(UIPage.InGameUIMgr, delegate
        {
            UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).Show(InGameUIState.GamePlayPage, true, true);
        });
    }

    public override void Update()
    {
        m_dReadyTime += Time.deltaTime;
        if (READY_2_RUN || m_dReadyTime >= MAX_READY_TIME)
        {
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.Running);
        }
    }
}
