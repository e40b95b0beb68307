using UnityEngine;

/// <summary>
/// 多倍积分: while it lasts the run scores SCORE_MULTI times as much (GameRoundInfo.GetScoreMulti),
/// and the in-game page's multiplier (InGameUIMgr.MultiPointLabel) shows the run's multiplier.
/// </summary>
public class MultiPointItemEffect : BasePropItemEffect
{
    public const int SCORE_MULTI = 2;

    private string m_strLabelBefore;

    public override PROP_TYPE PropType
    {
        get { return PROP_TYPE.MultiPoint; }
    }

    public override void OnStart()
    {
        UILabel kLabel = MultiPointLabel;
        if (kLabel != null)
        {
            m_strLabelBefore = kLabel.text;
            kLabel.gameObject.SetActive(true);
            kLabel.text = "*" + GameRoundInfo.GetScoreMulti();
        }
    }

    public override void OnEnd()
    {
        UILabel kLabel = MultiPointLabel;
        if (kLabel != null)
        {
            kLabel.text = m_strLabelBefore;
        }
    }

    static UILabel MultiPointLabel
    {
        get
        {
            InGameUIMgr kUI = UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr);
            return kUI == null ? null : kUI.MultiPointLabel;
        }
    }
}
