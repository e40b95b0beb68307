using UnityEngine;

/// <summary>
/// Binds the mail pop-up's widgets: the reward list grid, its row template, the empty tip and the close button.
/// </summary>
public class MailPopupDetail : BasePopUI
{
    public UIGrid UIGrid_Grid;
    public UISprite UISprite_CloseButton;
    public UISprite UISprite_MailItem;
    public UISprite UISprite_NotMailTips;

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
        if (UIGrid_Grid == null)
        {
            UIGrid_Grid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "Grid");
        }

        if (UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
        }

        if (UISprite_MailItem == null)
        {
            UISprite_MailItem = NGUIUtils.FindUIObject<UISprite>(gameObject, "MailItem");
        }

        if (UISprite_NotMailTips == null)
        {
            UISprite_NotMailTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "NotMailTips");
        }
    }
}
