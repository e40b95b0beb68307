/// <summary>
/// Bit flags a page or pop-up returns from BaseUISettingState, combined with |; UIManager reads them
/// when the UI opens.
/// </summary>
public class BASE_UI_SETTING_STATE
{
    /// <summary>
    /// A full-screen collider behind the UI: it blocks clicks to what lies below and sends them to
    /// OnClickAnyWhere.
    /// </summary>
    public const int UseBoxCollider = 1;

    /// <summary>
    /// The shared half-transparent black mask behind the UI.
    /// </summary>
    public const int UseBlackMask = 2;

    /// <summary>
    /// The shared coin and diamond bar whose back button calls OnShopTopBackButtonClick.
    /// </summary>
    public const int ShowTopShopUI = 4;

    /// <summary>
    /// The shared main score panel, handed to the page as m_kScorePanel.
    /// </summary>
    public const int ShowMainScoreUI = 8;
}
