using UnityEngine;

/// <summary>
/// Binds the lottery award preview pop-up's widgets: the preview grid and the close button.
/// </summary>
public class LotteryAwardPreviewPopUpDetail : BasePopUI
{
    public UIGrid UIGrid_PreviewGrid;
    public UISprite UISprite_CloseButton;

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
        if (UIGrid_PreviewGrid == null)
        {
            UIGrid_PreviewGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "PreviewGrid");
        }

        if (UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
        }
    }
}
