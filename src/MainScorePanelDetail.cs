using UnityEngine;

/// <summary>
/// Binds the main score panel's widgets: the best score, the score multiplier and its tip, the rank button, the anchor and the top tween.
/// </summary>
public class MainScorePanelDetail : BaseSubUI
{
    public UIAnchor UIAnchor_MainScorePanel;
    public TweenPosition TweenPosition_TopParent;
    public UILabel UILabel_MaxScore;
    public UILabel UILabel_ScoreMultiply;
    public UILabel UILabel_UILabel_ScoreMultiplyTip;
    public UISprite UISprite_RankButton;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Looks up by child name only the fields still unset, so assigned ones are kept.
    /// </summary>
    public override void FillUIData()
    {
        if (UIAnchor_MainScorePanel == null)
        {
            UIAnchor_MainScorePanel = NGUIUtils.FindUIObject<UIAnchor>(gameObject, "MainScorePanel");
        }

        if (TweenPosition_TopParent == null)
        {
            TweenPosition_TopParent = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "TopParent");
        }

        if (UILabel_MaxScore == null)
        {
            UILabel_MaxScore = NGUIUtils.FindUIObject<UILabel>(gameObject, "MaxScore");
        }

        if (UILabel_ScoreMultiply == null)
        {
            UILabel_ScoreMultiply = NGUIUtils.FindUIObject<UILabel>(gameObject, "ScoreMultiply");
        }

        if (UILabel_UILabel_ScoreMultiplyTip == null)
        {
            UILabel_UILabel_ScoreMultiplyTip = NGUIUtils.FindUIObject<UILabel>(gameObject, "UILabel_ScoreMultiplyTip");
        }

        if (UISprite_RankButton == null)
        {
            UISprite_RankButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "RankButton");
        }
    }
}
