/*
 * HUD for a normal run. Open sets the character head, optionally starts target tasks and pre-game
 * bars, loads the high score, shows the scene multiplier and refreshes gold and score.
 * OnScoreChange feeds the task manager and drives the high-score gap panel and the new-high-score
 * prompt. Player death and Close force pre-game bars shut, and OnEnable and OnDisable hook death
 * and forward to the catch-box panel.
 */
using UnityEngine;

public class NormalInGameUI : NormalInGameUIDetail, IBaseInGameUI
{
	#region 预备环节
	[SerializeField]
	NewGamingTaskUIMgr mGamingTask;

    [SerializeField]
    HighScoreGapMgr mHighScoreGapMgr;
	[SerializeField]
	EffectProcessMgr mEffectProcessMgr;
	[SerializeField]
	PromptAnimPanel mPrompAnimPanel;
	[SerializeField]
	CatchBoxPanel mCatchBoxPanel;
	#endregion // 预备环节

	#region 游戏逻辑属性
	int mHighScore = 0;
	#endregion // 游戏逻辑属性

    #region 预备环节

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        mCatchBoxPanel.OnInit();
    }

    /// <summary>
    /// 激活
    /// </summary>
    private void OnEnable()
    {
        // Remove before add, so enabling the HUD again does not subscribe twice.
        PlayerController.Instance.m_kOnPlayerDeath -= OnPlayerDeath;
        PlayerController.Instance.m_kOnPlayerDeath += OnPlayerDeath;

        mCatchBoxPanel.OnEnable();
    }

    private void OnDisable()
    {
        PlayerController.Instance.m_kOnPlayerDeath -= OnPlayerDeath;

        mCatchBoxPanel.OnDisable();
    }

    private void OnPlayerDeath()
    {
        if (mEffectProcessMgr != null)
        {
            mEffectProcessMgr.ForceClosePreWarItem();
        }
    }
    #endregion // 预备环节

    #region 数值更新
    public void OnSilverNumChange(int dValue)
    {
        // Both currency handlers ignore dValue and show the round's real gold.
        UILabel_GoldNum.text = GameRoundInfo.RealGoldNum.Value.ToString();
    }

    //玩家的金币发生变化
    public void OnGoldNumChange(int dValue)
    {
        UILabel_GoldNum.text = GameRoundInfo.RealGoldNum.Value.ToString();
    }

    //玩家的分数改变
    public void OnScoreChange(float dValue)
    {
		// 获取最新分数
        dValue = GameRoundInfo.Score.Value;
        // The argument is replaced by the current score and floored, so callers may pass any
        // value.
        int next = (int)Mathf.FloorToInt(dValue);

        UILabel_MaxScore.text = next.ToString();
        mGamingTask.UpdateScore(next);

        // Gap logic runs only while the high-score bubble is active; Open hides that bubble in PvP
        // mode.
        if (UISprite_popHighScoreBg.isActiveAndEnabled)
        {
            // Up to 5000 points below the high score the gap panel shows: a high score of 20000
            // and a score of 16000 give a gap of 4000.
            if (next < mHighScore && mHighScore - next <= 5000)
            {
                mHighScoreGapMgr.ShowDialog(mHighScore);
                mHighScoreGapMgr.CountGapNum(mHighScore);
            }
            else if (next >= mHighScore && Mathf.Abs(next - mHighScore) <= 100)
            {
                // From the high score up to 100 above it, for example a score of 20050 against
                // 20000, the gap panel leaves and the new-high-score prompt plays.
                mHighScoreGapMgr.HideDialog(mHighScore);
                mPrompAnimPanel.Show(ePromptInGame.New_High_Score, string.Empty, 1.5f, mHighScore, 0.5f);
            }
        }
    }

    #endregion // 数值更新

    #region 整体界面控制
    // 打开游戏界面
    public void Open(bool showPreWarItem, bool bStartGame)
    {
        NGUITools.SetActive(gameObject, true);

		// 初始化头像
		Cfg_CharacterConfig characterConfig = null;
		if (ConfigData.Instance.CharacterConfigDic.TryGetValue(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, out characterConfig))
		{
			Cfg_ItemConfig item = null;
			if (ConfigData.Instance.ItemConfigDic.TryGetValue(characterConfig.ItemId, out item))
			{
				UISprite_CharacterHead.spriteName = item.ItemIcon;
			}
		}

		// The task dialog is switched off first; OnStartGame then shows the current task, and the
		// dialog's show turns itself back on.
		if (bStartGame)
        {
			// 任务
			mGamingTask.SetActive(false);
			mGamingTask.OnStartGame();

            if (showPreWarItem)
            {
                // 预备环节
                mEffectProcessMgr.OnStartGame();
            }
        }

		// 更新金币数据
		OnGoldNumChange(0);

		// 更新最高分数据
		mHighScore = GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore;

		// The scene level is shown as "*N", and the label is hidden when the level is 0.
		int scoreMultiply = SceneUnlockSaveData.SceneLevel;
		UILabel_ScoreMultiply.gameObject.SetActive(scoreMultiply != 0 ? true : false);
		UILabel_ScoreMultiply.text = "*" + scoreMultiply.ToString();

		// Runs after mHighScore is loaded, so the gap check compares against this run's high
		// score.
		OnScoreChange(0);

        mCatchBoxPanel.OnOpen();

        mPrompAnimPanel.OnOpen();

		NGUITools.SetActive(UISprite_popHighScoreBg.gameObject, !PVPManager.IsPvpMode);

        PetSkillProcessItem_PetSkillProcessItem.OnOpen();
    }

    public void UpdateUI()
    {
    }

    public void OnChangeDistance(float newValue)
    {
    }

    public void ShowCollectLetter()
    {
        mPrompAnimPanel.GenerateCurrentLetters();
    }


    //关闭游戏界面
    public void Close()
    {
        if (mEffectProcessMgr != null)
        {
            mEffectProcessMgr.ForceClosePreWarItem();
        }

		NGUITools.SetActive(gameObject, false);

		mCatchBoxPanel.OnClose();
        mPrompAnimPanel.OnClose();
    }
    #endregion // 整体界面控制
}
