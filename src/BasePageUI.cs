using UnityEngine;

/// <summary>
/// A full-screen page: one is current at a time (UIManager.Open).
/// </summary>
public class BasePageUI : NewBaseUI
{
    /// <summary>
    /// The shared main score panel; UIManager hands it to pages whose BaseUISettingState has
    /// ShowMainScoreUI, before their Open.
    /// </summary>
    protected internal MainScorePanel m_kScorePanel;

    /// <summary>
    /// The back button of the shared top shop bar (ShowTopShopUI); the base does nothing, pages
    /// choose where to go.
    /// </summary>
    public virtual void OnShopTopBackButtonClick() {}
}
