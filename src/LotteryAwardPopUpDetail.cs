/*
 * Holds the award pop-up's widgets: its two panels, four grids, take-all and confirm buttons, a
 * label and a tip. Init runs the base setup and then FillUIData. FillUIData keeps each field
 * assigned in the inspector and looks up each one left null by its child's name.
 */
using UnityEngine;

/// <summary>
/// Binds the lottery award pop-up's widgets: the one-award and all-awards panels with their grids, the take-all and confirm buttons.
/// </summary>
public class LotteryAwardPopUpDetail : BasePopUI
{
    public TweenScale TweenScale_AllTakeAwayBtn;
    public UIButton UIButton_CloseButton;
    public UIGrid UIGrid_GetAllGrid;
    public UIGrid UIGrid_GetAllGrid2;
    public UIGrid UIGrid_GetOtherAwardGrid;
    public UIGrid UIGrid_GetOtherAwardGrid2;
    public UILabel UILabel_AllTakeAwaryLab;
    public UILabel UILabel_Tips2;
    public UIPanel UIPanel_GetAllAwardPanel;
    public UIPanel UIPanel_GetOneAwardPanel;
    public UISprite UISprite_AllTakeAwayBtn;
    public UISprite UISprite_ConfirmBtn;

    public override void Init()
    {
        base.Init();
        // Calling FillUIData again later only refills fields that are null, such as one whose
        // object Unity has destroyed, since a destroyed object compares equal to null.
        FillUIData();
    }

    /// <summary>
    /// Looks up by child name only the fields still unset, so assigned ones are kept.
    /// </summary>
    public override void FillUIData()
    {
        if (TweenScale_AllTakeAwayBtn == null)
        {
            // The tween and UISprite_AllTakeAwayBtn are looked up under the same child name, so
            // both components come from the one object.
            TweenScale_AllTakeAwayBtn = NGUIUtils.FindUIObject<TweenScale>(gameObject, "AllTakeAwayBtn");
        }

        if (UIButton_CloseButton == null)
        {
            UIButton_CloseButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "CloseButton");
        }

        if (UIGrid_GetAllGrid == null)
        {
            UIGrid_GetAllGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "GetAllGrid");
        }

        if (UIGrid_GetAllGrid2 == null)
        {
            // Each of the two grids has a twin whose child name only adds a 2; each is bound on
            // its own.
            UIGrid_GetAllGrid2 = NGUIUtils.FindUIObject<UIGrid>(gameObject, "GetAllGrid2");
        }

        if (UIGrid_GetOtherAwardGrid == null)
        {
            UIGrid_GetOtherAwardGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "GetOtherAwardGrid");
        }

        if (UIGrid_GetOtherAwardGrid2 == null)
        {
            UIGrid_GetOtherAwardGrid2 = NGUIUtils.FindUIObject<UIGrid>(gameObject, "GetOtherAwardGrid2");
        }

        if (UILabel_AllTakeAwaryLab == null)
        {
            UILabel_AllTakeAwaryLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "AllTakeAwaryLab");
        }

        if (UILabel_Tips2 == null)
        {
            UILabel_Tips2 = NGUIUtils.FindUIObject<UILabel>(gameObject, "Tips2");
        }

        // The panels are bound like the other widgets; nothing here shows or hides them.
        if (UIPanel_GetAllAwardPanel == null)
        {
            UIPanel_GetAllAwardPanel = NGUIUtils.FindUIObject<UIPanel>(gameObject, "GetAllAwardPanel");
        }

        if (UIPanel_GetOneAwardPanel == null)
        {
            UIPanel_GetOneAwardPanel = NGUIUtils.FindUIObject<UIPanel>(gameObject, "GetOneAwardPanel");
        }

        if (UISprite_AllTakeAwayBtn == null)
        {
            UISprite_AllTakeAwayBtn = NGUIUtils.FindUIObject<UISprite>(gameObject, "AllTakeAwayBtn");
        }

        if (UISprite_ConfirmBtn == null)
        {
            UISprite_ConfirmBtn = NGUIUtils.FindUIObject<UISprite>(gameObject, "ConfirmBtn");
        }
    }
}
