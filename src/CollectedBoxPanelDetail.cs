/*
 * Gathers the box panel's references, including four MysteryBoxGenerator containers, the
 * guide-finger sprite and tween, and the diamond, free and buy buttons. Init runs base.Init and
 * then FillUIData. FillUIData overrides the BaseSubUI method and fills each null field through
 * NGUIUtils.FindUIObject with this gameObject and a child name, leaving fields that are already
 * set untouched.
 */
using UnityEngine;

public class CollectedBoxPanelDetail : BaseSubUI
{
    public UISprite UISprite_CollectedBoxPanel;
    public CollectedBoxPanel CollectedBoxPanel_CollectedBoxPanel;
    public UIPanel UIPanel_MiddlePanel;
    public UISprite UISprite_MiddleSprite;
    public UIGrid UIGrid_RestBoxGrid;
    public UISprite UISprite_BoxFrame1;
    public UISprite UISprite_LockedFrame1;
    public MysteryBoxGenerator MysteryBoxGenerator_BoxContainer1;
    public MysteryBoxGenerator MysteryBoxGenerator_BoxContainer2;
    public UISprite UISprite_LockedFrame2;
    public UISprite UISprite_BoxFrame2;
    public MysteryBoxGenerator MysteryBoxGenerator_BoxContainer3;
    public UISprite UISprite_BoxFrame3;
    public UISprite UISprite_LockedFrame3;
    public UIWidget UIWidget_DiamondOpenButton;
    public UISprite UISprite_OpenBox_PriceIcon;
    public UILabel UILabel_OpenBox_PriceValue;
    public UILabel UILabel_OpenBox_Detail;
    public UILabel UILabel_OpenBox_GuildDetail;
    public UIWidget UIWidget_FreeOpenButton;
    public UIWidget UIWidget_BuyBoxButton;
    public UISprite UISprite_BuyBox_PriceIcon;
    public UILabel UILabel_BuyBox_PriceValue;
    public MysteryBoxGenerator MysteryBoxGenerator_BoxContainer;
    public UISprite UISprite_GuideFinger;
    public TweenPosition TweenPosition_GuideFinger;
    public UIWidget UIWidget_OpenButton;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    public override void FillUIData()
    {
        // "CollectedBoxPanel" is requested twice, once as UISprite and once as CollectedBoxPanel,
        // so both components are looked up under the same name.
        if (UISprite_CollectedBoxPanel == null)
            UISprite_CollectedBoxPanel = NGUIUtils.FindUIObject<UISprite>(gameObject, "CollectedBoxPanel");

        if (CollectedBoxPanel_CollectedBoxPanel == null)
            CollectedBoxPanel_CollectedBoxPanel = NGUIUtils.FindUIObject<CollectedBoxPanel>(gameObject, "CollectedBoxPanel");

        if (UIPanel_MiddlePanel == null)
            UIPanel_MiddlePanel = NGUIUtils.FindUIObject<UIPanel>(gameObject, "MiddlePanel");

        if (UISprite_MiddleSprite == null)
            UISprite_MiddleSprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "MiddleSprite");

        if (UIGrid_RestBoxGrid == null)
            UIGrid_RestBoxGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "RestBoxGrid");

        // Box slots 1 to 3 each have a frame sprite, a locked-frame sprite and a
        // MysteryBoxGenerator, but the lookups are not grouped by slot. For slot 2, the container,
        // the locked frame and the frame come in that order. Each step sets only its own field, so
        // reordering them changes nothing.
        if (UISprite_BoxFrame1 == null)
            UISprite_BoxFrame1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxFrame1");

        if (UISprite_LockedFrame1 == null)
            UISprite_LockedFrame1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LockedFrame1");

        if (MysteryBoxGenerator_BoxContainer1 == null)
            MysteryBoxGenerator_BoxContainer1 = NGUIUtils.FindUIObject<MysteryBoxGenerator>(gameObject, "BoxContainer1");

        if (MysteryBoxGenerator_BoxContainer2 == null)
            MysteryBoxGenerator_BoxContainer2 = NGUIUtils.FindUIObject<MysteryBoxGenerator>(gameObject, "BoxContainer2");

        if (UISprite_LockedFrame2 == null)
            UISprite_LockedFrame2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LockedFrame2");

        if (UISprite_BoxFrame2 == null)
            UISprite_BoxFrame2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxFrame2");

        if (MysteryBoxGenerator_BoxContainer3 == null)
            MysteryBoxGenerator_BoxContainer3 = NGUIUtils.FindUIObject<MysteryBoxGenerator>(gameObject, "BoxContainer3");

        if (UISprite_BoxFrame3 == null)
            UISprite_BoxFrame3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxFrame3");

        if (UISprite_LockedFrame3 == null)
            UISprite_LockedFrame3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LockedFrame3");

        // DiamondOpenButton, FreeOpenButton, BuyBoxButton and OpenButton are all fetched as
        // UIWidget rather than as a button component. Code using these fields sees only widget
        // members.
        if (UIWidget_DiamondOpenButton == null)
            UIWidget_DiamondOpenButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "DiamondOpenButton");

        // The open-box price icon and value follow. Their "OpenBox_" prefix separates them from
        // the "BuyBox_" price icon and value further down, which have the same types.
        if (UISprite_OpenBox_PriceIcon == null)
            UISprite_OpenBox_PriceIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "OpenBox_PriceIcon");

        if (UILabel_OpenBox_PriceValue == null)
            UILabel_OpenBox_PriceValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "OpenBox_PriceValue");

        // These two labels are looked up under their own child names, apart from the price value above.
        if (UILabel_OpenBox_Detail == null)
            UILabel_OpenBox_Detail = NGUIUtils.FindUIObject<UILabel>(gameObject, "OpenBox_Detail");

        if (UILabel_OpenBox_GuildDetail == null)
            UILabel_OpenBox_GuildDetail = NGUIUtils.FindUIObject<UILabel>(gameObject, "OpenBox_GuildDetail");

        if (UIWidget_FreeOpenButton == null)
            UIWidget_FreeOpenButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "FreeOpenButton");

        if (UIWidget_BuyBoxButton == null)
            UIWidget_BuyBoxButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "BuyBoxButton");

        if (UISprite_BuyBox_PriceIcon == null)
            UISprite_BuyBox_PriceIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuyBox_PriceIcon");

        if (UILabel_BuyBox_PriceValue == null)
            UILabel_BuyBox_PriceValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "BuyBox_PriceValue");

        // "BoxContainer" without a number is a fourth generator, separate from the numbered slots
        // above and looked up after the buy-box fields.
        if (MysteryBoxGenerator_BoxContainer == null)
            MysteryBoxGenerator_BoxContainer = NGUIUtils.FindUIObject<MysteryBoxGenerator>(gameObject, "BoxContainer");

        // GuideFinger is looked up twice, as UISprite and as TweenPosition, so the sprite and its
        // position tween sit under one name.
        if (UISprite_GuideFinger == null)
            UISprite_GuideFinger = NGUIUtils.FindUIObject<UISprite>(gameObject, "GuideFinger");

        if (TweenPosition_GuideFinger == null)
            TweenPosition_GuideFinger = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "GuideFinger");

        // OpenButton is resolved last and is distinct from the diamond and free open buttons
        // above. A null result leaves it for the next FillUIData call.
        if (UIWidget_OpenButton == null)
            UIWidget_OpenButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "OpenButton");
    }
}
