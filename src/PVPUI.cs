/*
 * Runs the player's own PVP game screen: both scores, head images, the opponent's name, remaining
 * time, and a bar comparing the two scores. Open activates the screen and draws every display
 * once. While the screen is enabled, opponent-score and remaining-time changes arrive through
 * OnChange events. Each handler ignores its argument, reads the current value from GameRoundInfo
 * or PVPManager, and returns early outside PVP mode.
 */
using UnityEngine;

/// <summary>
/// pvp模式的游戏界面,基于游戏内界面实现
/// </summary>
public class PvpUI : PvpUIDetail, IBaseInGameUI
{
    #region 成员变量

    [SerializeField]
    private InGamePropMgr mInGamePropMgr;

    [SerializeField]
    // 缓存池
    private Transform mPoolContainer;

    [SerializeField]
    private UILabel pvpTime;

    #endregion

    /// <summary>
    /// 进入游戏
    /// </summary>
    public void Open(bool showPreWarItem, bool bStartGame)
    {
        NGUITools.SetActive(gameObject, true);//开启自身

        //道具开始游戏的提示
        mInGamePropMgr.OnShow();

        // The handlers read live values, so passing 0 simply draws the current state.
        OnScoreChange(0);
        OnGoldNumChange(0);

        //将分数更新为最新值
        OnHisScoreChange(0);

        // A null or empty head image string falls back to the local DefaultIcon image; the
        // opponent's side below does the same.
        if (string.IsNullOrEmpty(PVPManager.MyInfo.headImg))
        {
            WebTextureSet.SetImage(UITexture_MyFaceIcon.gameObject).InitWithLocal("DefaultIcon");
        }
        else
        {
            WebTextureSet.SetImage(UITexture_MyFaceIcon.gameObject).Init(PVPManager.MyInfo.headImg, string.Empty, 0, 0);
        }

        if (string.IsNullOrEmpty(PVPManager.MatchInfo.headImg))
        {
            WebTextureSet.SetImage(UITexture_HisFaceIcon.gameObject).InitWithLocal("DefaultIcon");
        }
        else
        {
            WebTextureSet.SetImage(UITexture_HisFaceIcon.gameObject).Init(PVPManager.MatchInfo.headImg, string.Empty, 0, 0);
        }

        UILabel_HisName.text = PVPManager.MatchInfo.nick;
    }

    void OnEnable()
    {
        //初始化聆听
        ISingleton<PVPManager>.Instance.HisScore.OnChange -= OnHisScoreChange;
        ISingleton<PVPManager>.Instance.HisScore.OnChange += OnHisScoreChange;

        ISingleton<PVPManager>.Instance.PlayRemainTime.OnChange -= OnPlayRemainTimeChange;
        ISingleton<PVPManager>.Instance.PlayRemainTime.OnChange += OnPlayRemainTimeChange;

        PlayerController.Instance.m_kOnPlayerDeath -= OnPlayerDeath;
        PlayerController.Instance.m_kOnPlayerDeath += OnPlayerDeath;
    }

    void OnDisable()
    {
        GameRoundInfo.Score.OnChange -= OnScoreChange;
        ISingleton<PVPManager>.Instance.HisScore.OnChange -= OnHisScoreChange;
        PlayerController.Instance.m_kOnPlayerDeath -= OnPlayerDeath;
    }

    /// <summary>
    /// 个人成绩发生改变
    /// </summary>
    /// <param name="dValue"></param>
    public void OnScoreChange(float dValue)
    {
        if (PVPManager.IsPvpMode == false)
            return;
        // The float score is floored for display, so 12.9 shows as 12.
        UILabel_MyScore.text = Mathf.FloorToInt(GameRoundInfo.Score.Value).ToString();
        SetProcessBar();//并对应修改进度条
    }

    /// <summary>
    /// 对局剩余时间数值修改
    /// </summary>
    /// <param name="dValue"></param>
    public void OnPlayRemainTimeChange(int dValue)
    {
        if (PVPManager.IsPvpMode == false)
            return;
        int leftTime = ISingleton<PVPManager>.Instance.PlayRemainTime.Value;
        if (leftTime >= 60)
        {
            int secondsOffMinuts = leftTime % 60;
            int minuts = leftTime / 60;
            string showTimeStr = minuts.ToString().PadLeft(2, '0') + ":" + secondsOffMinuts.ToString().PadLeft(2, '0');
            // Same mm:ss text as the opponent panel, written to both labels; 125 seconds shows
            // "02:05".
            UILabel_Time.text = showTimeStr;    //过关倒计时重复性
            pvpTime.text = showTimeStr;       //计时
        }
        else
        {
            string showTimeStr = "00:" + leftTime.ToString().PadLeft(2, '0');
            UILabel_Time.text = showTimeStr;   //过关倒计时重复性
            pvpTime.text = showTimeStr;     // 计时
        }
    }

    /// <summary>
    /// 金币数量改变
    /// </summary>
    /// <param name="dValue"></param>
    public void OnGoldNumChange(int dValue)
    {
    }

    /// <summary>
    /// 银币数量改变
    /// </summary>
    /// <param name="dValue"></param>
    public void OnSilverNumChange(int dValue)
    {
    }

    /// <summary>
    /// 刷新界面数据
    /// </summary>
    public void UpdateUI()
    {
    }

    #region 事件监听

    /// <summary>
    /// 监听角色死亡
    /// </summary>
    private void OnPlayerDeath()
    {
    }

    /// <summary>
    /// 监听角色跑动距离改变事件
    /// </summary>
    public void OnChangeDistance(float dValue)
    {
    }

    #endregion

    /// <summary>
    /// 销毁界面
    /// </summary>
    public void Close()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// 对手的分数修改
    /// </summary>
    /// <param name="dValue"></param>
    void OnHisScoreChange(int dValue)
    {
        if (PVPManager.IsPvpMode == false)
            return;
        UILabel_HisScore.text = ISingleton<PVPManager>.Instance.HisScore.Value.ToString();
        SetProcessBar();
    }

    /// <summary>
    /// 修改进度条
    /// </summary>
    private void SetProcessBar()
    {
        // The bar shows this player's share of the combined score, so 30 against 10 gives 0.75.
        // When the total is 0 or less, the bar sits at 0.5, which also avoids dividing by zero.
        float allScore = GameRoundInfo.Score.Value + ISingleton<PVPManager>.Instance.HisScore.Value;
        float ratio = allScore <= 0 ? 0.5f : GameRoundInfo.Score.Value / allScore;
        UISlider_ProgressBar.value = ratio;
    }
}
