/*
 * Runs the in-game pause flow. Pausing sets the time scale near zero, mutes audio and shows a
 * continue/quit dialog. Quitting ends the round; continuing runs a real-time countdown (3, 2, 1,
 * then a start sprite) before unpausing and invoking an optional callback. It also forwards the
 * new-player guide finger calls and plays a flash effect. The countdown coroutine is started and
 * stopped by its name string, which is what lets StopCoroutine("UpdatePauseNumber") cancel it.
 */
using UnityEngine;
using System.Collections;

public class CommonStuffUI : CommonStuffUIDetail {
    /// <summary>
    /// The countdown starts from this number; each step lasts dInvertalUnPauseTime, so the whole
    /// effect runs (3+1) × 0.7 = 2.8s of real time.
    /// </summary>
    protected   const   int     MAX_PAUSE_NUMBER        = 3;
    const               float   dInvertalUnPauseTime    = 0.7f;
    /// <summary>
    /// Within each countdown step, alpha falls from dMaxAlpha to dMinAlpha and scale falls from
    /// dMaxScale to dMinScale, both linearly.
    /// </summary>
    const               float   dMinAlpha               = 0.4f;
    const               float   dMaxAlpha               = 1.0f;
    const               float   dMinScale               = 0.8f;
    const               float   dMaxScale               = 1.2f;

    [SerializeField]
    GuideFingerAniController    m_kGuideFingerAniCtrl;

    /// <summary>
    /// Stored by StartUnPauseEffect, replaced on every call, and invoked once when the countdown
    /// finishes.
    /// </summary>
    System.Action               m_kOnUnPauseFinish;

	public void  OnStartGame()
	{
        // The pause button stays hidden during the new-player guide; ShowGuideEnd turns it back
        // on.
        UISprite_PauseBtn.gameObject.SetActive(NewGuideSaveData.IsNewGame == false);

        UILabel_PauseNumber.enabled = false;
        UISprite_PauseStart.enabled = false;
        UISprite_PauseFrame.enabled = false;
        UISprite_ShinningSprite.enabled = false;
        m_kGuideFingerAniCtrl.OnStartGame();
        
        CloseBossShow();
	}

    public void Shinning()
    {
        UISprite_ShinningSprite.enabled = true;
        // Resetting before playing makes repeated calls restart the flash instead of being ignored
        // mid-tween.
        TweenAlpha_ShinningSprite.ResetToBeginning();
        TweenAlpha_ShinningSprite.PlayForward();
    }

    public void HideGuide()
    {
        m_kGuideFingerAniCtrl.OnStartGame();
    }

    public void ShowGuide(SwipeDir dir)
    {
        m_kGuideFingerAniCtrl.ExcuteGuide(dir);
    }

    public void ShowGuideEnd()
    {
        m_kGuideFingerAniCtrl.ShowGuideEnd();
        UISprite_PauseBtn.gameObject.SetActive(true);
    }

    public void OnClickPause()
    {
        // PVP mode never pauses, and neither does PreGame mode.
        if (PVPManager.IsPvpMode)
        {
            return;
        }
        else if(ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.PreGame) == false )
        {
            // Cancels any running countdown, so pressing pause mid-countdown cannot unpause the
            // game when that countdown ends.
            StopCoroutine("UpdatePauseNumber");
    
            // The near-zero time scale freezes gameplay; the countdown measures
            // realtimeSinceStartup, so it still advances.
            Time.timeScale = 0.00000000001f;
            ISingleton<GameController>.Instance.PauseGame();
            UILabel_PauseNumber.enabled = false;
            UISprite_PauseStart.enabled = false;
            UISprite_PauseFrame.enabled = false;

            DialogPage.Show( DialogState.Yes | DialogState.No 
                            , "是否狠心退出游戏!"
                            , "暂停中"
                            , OnClickDialogBtn
                            , "继续"
                            , "退出"
                            , false
                );

            // Audio stays muted while the dialog is up; OnClickDialogBtn unmutes it on either
            // button.
            SingletonOnAwake<AudioManager>.Instance.Mute( true );

            SkyNet.onGamePause();
            XiaoMiAdManager.ShowInterstitialAd();
            AndroidAdManager.ShowInterstitalAd(AndroidInsertAdType.Pause);
            DsTrack.Click(DlogSceneName.GamePause, DlogButtonName.ClickPause, string.Empty);
           
        }
    }
    void    OnClickDialogBtn( bool isOk )
    {
        SingletonOnAwake<AudioManager>.Instance.Mute(false);   

        // Quitting restores normal time before unpausing, switching to mode None and reporting
        // game over.
        if( isOk == false )
        {
            Time.timeScale = 1.0f;
            ISingleton<GameController>.Instance.UnPauseGame();
            ISingleton<GameController>.Instance.ChangeMode( GAME_MODE_TYPE.None );
            ReviveUI.OnGameOver(false);
            DsTrack.Click(DlogSceneName.GamePause, DlogButtonName.PauseQuitGame, string.Empty);
        }
        else
        {
            // Continuing does not unpause here; the countdown coroutine unpauses when it ends.
            StartUnPauseEffect( null );
        }
    }

    public void StartUnPauseEffect( System.Action OnUnPauseFinish = null )
    {
        //暂停游戏
        Time.timeScale = 0.00000000001f;
        m_kOnUnPauseFinish = OnUnPauseFinish;
        // Stopping before starting restarts the countdown from 3 if one is already running.
        StopCoroutine( "UpdatePauseNumber" );
        StartCoroutine( "UpdatePauseNumber" );
    }

    IEnumerator UpdatePauseNumber()
    {
        UILabel_PauseNumber.enabled = true;
        UISprite_PauseStart.enabled = false;
        UISprite_PauseFrame.enabled = true;

        var startTime = Time.realtimeSinceStartup;
        // Worked example at 1.5s elapsed: iPassTime = 2, dRadio = 1 − (1.5 − 1.4)/0.7 ≈ 0.857. The
        // label shows "1", alpha ≈ 0.4 + 0.857 × 0.6 ≈ 0.91 and scale ≈ 1.14. From 2.1s to 2.8s,
        // iPassTime is 3 and the start sprite replaces the label.
        while ( Time.realtimeSinceStartup - startTime <= ( MAX_PAUSE_NUMBER + 1) * dInvertalUnPauseTime )
        {
            //透明度和缩放变化

            float dPassTime = ( Time.realtimeSinceStartup - startTime );
            int iPassTime = Mathf.FloorToInt(dPassTime / dInvertalUnPauseTime );
            float dRadio = 1.0f - ( dPassTime - iPassTime ) / dInvertalUnPauseTime;

            UIWidget kTweenTarget = null;
            if (iPassTime >= MAX_PAUSE_NUMBER)
            {
                UILabel_PauseNumber.enabled = false;
                UISprite_PauseStart.enabled = true;
                kTweenTarget = UISprite_PauseStart;
            }
            else
            {
                UILabel_PauseNumber.text = (MAX_PAUSE_NUMBER - iPassTime).ToString();
                kTweenTarget = UILabel_PauseNumber;
            }

            float dAlphaValue = dMinAlpha + dRadio * ( dMaxAlpha - dMinAlpha );
            kTweenTarget.alpha = dAlphaValue;

            float dScaleValue = dMinScale + dRadio * ( dMaxScale - dMinScale );
            kTweenTarget.transform.localScale = new Vector3( dScaleValue, dScaleValue, dScaleValue );
            yield return null;
        }

        // After the loop the game is unpaused, the overlays are hidden and the time scale is
        // restored, all before the callback runs.
        ISingleton<GameController>.Instance.UnPauseGame();
        UILabel_PauseNumber.enabled = false;
        UISprite_PauseStart.enabled = false;
        UISprite_PauseFrame.enabled = false;
        Time.timeScale = 1f;
        if (m_kOnUnPauseFinish != null)
            m_kOnUnPauseFinish.Invoke();
    }
    public void Close()
    {
        UILabel_PauseNumber.enabled = false;
        UISprite_PauseStart.enabled = false;
    }

    public void OnBossShow()
    {

    }

    public void CloseBossShow()
    {
    }
}
