/*
 * Top-level in-game page. It initialises the child panels and wires the pause button. It forwards
 * round changes to gold, score and distance to the current panel, and opens the normal, boss or
 * PVP panels. It also auto-pauses the game on backgrounding or Escape when pausing is allowed.
 */
using DataTable;
using UnityEngine;

public class InGameUIMgr : BasePageUI
{
    [SerializeField] public NormalInGameUI mNormalInGameUI;
    [SerializeField] public CommonStuffUI mCommonStuffUI;
    [SerializeField] public NewBossInGameUI mNewBossInGameUI;
    [SerializeField] public PVPInGameUI m_pvpInGameUI;
    /// <summary>
    /// Set only by OpenGamePlayPage, to mNormalInGameUI; until then, value changes are dropped.
    /// Opening the boss UI does not change it.
    /// </summary>
    private IBaseInGameUI m_kCurrentShowingUI;

    public override void Init()
    {
        base.Init();

        mCommonStuffUI.Init();
        mNormalInGameUI.Init();
        mNewBossInGameUI.Init();
        m_pvpInGameUI.Init();
        
        AddUIClickEvent(mCommonStuffUI.UISprite_PauseBtn.gameObject, mCommonStuffUI.OnClickPause);
    }

    public void OnEnable()
    {
        // Removing before adding keeps one handler per event across repeated enables.
        GameRoundInfo.GoldNum.OnChange -= OnChangeGold;
        GameRoundInfo.GoldNum.OnChange += OnChangeGold;

        GameRoundInfo.Score.OnChange -= OnChangeScore;
        GameRoundInfo.Score.OnChange += OnChangeScore;

        GameRoundInfo.mRunDistance.OnChange -= OnChangeDistance;
        GameRoundInfo.mRunDistance.OnChange += OnChangeDistance;
    }

    public void OnDisable()
    {
        GameRoundInfo.GoldNum.OnChange -= OnChangeGold;
        GameRoundInfo.Score.OnChange -= OnChangeScore;
        GameRoundInfo.mRunDistance.OnChange -= OnChangeDistance;
    }



    void OnChangeGold(int newValue)
    {
        if (m_kCurrentShowingUI != null)
        {
            m_kCurrentShowingUI.OnGoldNumChange(newValue);
        }
    }

    public void OnChangeDistance( float dValue )
    {
        if (m_kCurrentShowingUI != null)
        {
            m_kCurrentShowingUI.OnChangeDistance( dValue );
        }
    }

    protected void OnChangeScore(float newValue)
    {
        if (m_kCurrentShowingUI != null)
        {
            m_kCurrentShowingUI.OnScoreChange(newValue);
        }
    }

    public void Shinning()
    {
        if (mCommonStuffUI != null)
        {
            mCommonStuffUI.Shinning();
        }
    }

    public void UpdateBossScore( int score )
    {

    }


    public void UpdateBossDamage( int damage )
    {

    }

    public void UpdateBossDifficultAddive( float percent )
    {

    }

    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        // The caller's callback runs here and base.Open receives null, so the callback fires only
        // once.
        NGUITools.SetActive(gameObject, true);
        if (kOnOpenSuccess != null)
            kOnOpenSuccess.Invoke();
        base.Open(bShowOpenAnimation, null );
    }

    public void Show( InGameUIState state, bool showPreWarItem = false, bool bStartGame = false)
    {
        // Any other state does nothing.
        if (state == InGameUIState.GamePlayPage)
            OpenGamePlayPage(showPreWarItem, bStartGame);
        else if (state == InGameUIState.BossGameUI)
            OpenBossGameUI(false);
    }
    void OpenGamePlayPage(bool showPreWarItem = false, bool bStartGame = false)
    {
        // A fresh game resets the shared overlays and pause button and closes the boss UI before
        // the normal panel opens.
        if (bStartGame)
        {
            mCommonStuffUI.OnStartGame();
            mNewBossInGameUI.Close();
        }

        mNormalInGameUI.Open(showPreWarItem, bStartGame);
        m_kCurrentShowingUI = mNormalInGameUI;

        // In PVP mode the PVP panel opens alongside the normal panel.
        if (PVPManager.IsPvpMode)
        {
            m_pvpInGameUI.Open();
        }
    }

    public void ShowGuideDirection(SwipeDir dir)
    {
        if (mCommonStuffUI != null)
            mCommonStuffUI.ShowGuide(dir);
    }

    public void ShowGuideEnd()
    {
        if (mCommonStuffUI != null)
            mCommonStuffUI.ShowGuideEnd();
    }

    public void CloseGuideDirection()
    {
        if (mCommonStuffUI != null)
            mCommonStuffUI.HideGuide();
    }

    void OpenBossGameUI(bool withTips = false)
    {
        if (mNewBossInGameUI != null)
            mNewBossInGameUI.Open();
    }

    public override void Close(bool bShowCloseAnimation, System.Action kOnCloseSuccess)
    {
        // The caller's callback runs before the child panels are closed, inside base.Close's
        // completion callback.
        base.Close(false, () =>
        {
            if (kOnCloseSuccess != null)
                kOnCloseSuccess.Invoke();

            if (m_kCurrentShowingUI != null)
                m_kCurrentShowingUI.Close();

            mCommonStuffUI.Close();
            mNewBossInGameUI.Close();
            m_pvpInGameUI.Close();
        });
    }

    /// <summary>
    /// Exposes the normal panel's score-multiplier label.
    /// </summary>
    public UILabel MultiPointLabel
    {
        get
        {
            return mNormalInGameUI.UILabel_ScoreMultiply;
        }
    }

    public void showCollectLetterIngameUI()
    {
        mNormalInGameUI.ShowCollectLetter();
    }

    public override void OnApplicationPauseHandle(bool pause)
    {
        //当退到后台时
        if (pause)
        {
            // Auto-pause only when the game is not already paused and is not in the new-player
            // guide, Revive mode or PVP. OnClickPause also ignores PreGame mode.
            if (ISingleton<GameController>.Instance.HasPausedGame == false &&
                NewGuideSaveData.IsNewGame == false &&
                ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.Revive) == false && PVPManager.IsPvpMode == false)
            {
                mCommonStuffUI.OnClickPause();
            }
        }
    }

    public override void OnEscape()
    {
        // Escape uses the same conditions as backgrounding before opening the pause dialog.
        if (ISingleton<GameController>.Instance.HasPausedGame == false &&
                NewGuideSaveData.IsNewGame == false &&
                ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.Revive) == false && PVPManager.IsPvpMode == false)
        {
            mCommonStuffUI.OnClickPause();
        }
    }
}
