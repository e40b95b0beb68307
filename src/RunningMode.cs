using UnityEngine;

/// <summary>
/// The run itself: the character moves forward each frame, a swipe left or right changes lane,
/// up jumps and down slides. MonsterMode is the same run on the monster road; MagicFly and
/// SpringJump are the run while a prop carries the character through the air, where obstacles do
/// not reach it. A new player's first run begins on the guide road: at each of its steps the game
/// stands still, showing the swipe the step asks for with its Cfg_GuideConfig text and sound, until
/// the player makes that swipe; after the last step the operate guide is done and saved.
/// </summary>
public class RunningMode : BaseGameMode
{
    /// <summary>
    /// The label under the guide's finger that shows the step's text.
    /// </summary>
    const string GUIDE_TEXT_NAME = "GuideText";

    private GAME_MODE_TYPE m_kModeType;

    /// <summary>
    /// The guide step the run stands still at, 0 when none.
    /// </summary>
    private int m_iGuideId;
    private SwipeDir m_kGuideSwipeDir;

    public RunningMode(GAME_MODE_TYPE kModeType)
    {
        m_kModeType = kModeType;
    }

    public override GAME_MODE_TYPE ModeType
    {
        get { return m_kModeType; }
    }

    public override void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
        if (kPreMode == GAME_MODE_TYPE.PreGame)
        {
            PlayerController.Instance.StartRun();
        }
    }

    public override void Update()
    {
        PlayerController.Instance.MoveForward(Time.deltaTime);
    }

    public override void HandleSwipe(SwipeDir dir, Vector3 pos)
    {
        if (m_iGuideId != 0)
        {
            // Any other swipe leaves the game standing at the step.
            if (dir != m_kGuideSwipeDir)
            {
                return;
            }
            EndGuideStep();
        }
        switch (dir)
        {
            case SwipeDir.Left:
                PlayerController.Instance.ChangeTrack(true);
                break;
            case SwipeDir.Right:
                PlayerController.Instance.ChangeTrack(false);
                break;
            case SwipeDir.Up:
                PlayerController.Instance.Jump();
                break;
            case SwipeDir.Down:
                PlayerController.Instance.Slide();
                break;
        }
    }

    /// <summary>
    /// The character has reached a step of the guide road: the game stands still (the guide's finger
    /// plays on real time) and shows the step.
    /// </summary>
    public void StartGuideStep(RoadGuideItem kStep)
    {
        m_iGuideId = kStep.m_iGuideId;
        m_kGuideSwipeDir = kStep.m_kSwipeDir;
        Time.timeScale = 0f;

        InGameUIMgr kInGameUI = UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr);
        kInGameUI.ShowGuideDirection(m_kGuideSwipeDir);
        Cfg_GuideConfig kConfig = Cfg_GuideConfig.GetGuideConfigById(m_iGuideId);
        NGUIUtils.FindUIObject<UILabel>(kInGameUI.gameObject, GUIDE_TEXT_NAME).text = kConfig.introduction;
        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(kConfig.sound);
    }

    /// <summary>
    /// The step's swipe is made: the run goes on. After the last step (the last of the config's ids
    /// in a row) the guide ends and the player is new no more.
    /// </summary>
    void EndGuideStep()
    {
        InGameUIMgr kInGameUI = UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr);
        kInGameUI.CloseGuideDirection();
        NGUIUtils.FindUIObject<UILabel>(kInGameUI.gameObject, GUIDE_TEXT_NAME).text = string.Empty;
        Time.timeScale = 1f;
        if (Cfg_GuideConfig.GetGuideConfigById(m_iGuideId + 1) == null)
        {
            kInGameUI.ShowGuideEnd();
            GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide = true;
            GDM.Save(SAVE_DATA_TYPE.NewGuideSaveData);
        }
        m_iGuideId = 0;
    }
}
