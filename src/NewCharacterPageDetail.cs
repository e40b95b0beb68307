/*
 * Gathers typed references for a character selection page: a highlighted character image with its
 * name and effect generator, left and right paging buttons, a grid of character properties, and
 * select, one-key-upgrade and unlock buttons with a cost display. Init runs the base setup and
 * then FillUIData. FillUIData fills every still-null field by asking NGUIUtils.FindUIObject for a
 * component of the field's type under a given child name. Many names are queried more than once
 * with different types, so a button's sprite, click, sound, scale and tween components each get
 * their own field.
 */
using UnityEngine;
using DataContract;
//<summary>
//新角色ui
//</summary>
public class NewCharacterPageDetail : BasePageUI {
    public NewCharacterPage NewCharacterPage_NewCharacterPage;
    public UICamera UICamera__Camera;
    public UIAnchor UIAnchor_Anchor_Top;
    public TweenAlpha TweenAlpha_PlayerHightLight;
    public UITexture UITexture_PlayerHightLight;
    public UIPanel UIPanel_PanelAboveParticle;
    public UITexture UITexture_Texture1;
    public TweenPosition TweenPosition_Texture1;
    public UISprite UISprite_AlreadySelect;
    public UISprite UISprite_Sprite;
    public UILabel UILabel_CharacterName;
    public EffectGenerator EffecGenerator_EffectGenerator;
    public UIAnchor UIAnchor_Anchor_BottomRight;
    public UISprite UISprite_LeftPageButton;
    public UIButtonScale UIButtonScale_LeftPageButton;
    public UIButton UIButton_LeftPageButton;
    public TweenPosition TweenPosition_LeftPageButton;
    public UIAnchor UIAnchor_Anchor_BottomLeft;
    public UISprite UISprite_RightPageButton;
    public UIButton UIButton_RightPageButton;
    public UIButtonScale UIButtonScale_RightPageButton;
    public TweenPosition TweenPosition_RightPageButton;
    public UISprite UISprite_Cover;
    public UISprite UISprite_Bg2;
    public UIGrid UIGrid_PropertyGrid;
    public TweenPosition TweenPosition_PropertyGrid;
    public UIWidget UIWidget_PropertyItem;
    public CharacterPropertyItem CharacterPropertyItem_PropertyItem;
    public UIButton UIButton_SelectButton;
    public UIPlaySound UIPlaySound_SelectButton;
    public UIButtonScale UIButtonScale_SelectButton;
    public UISprite UISprite_Image;
    public TweenScale TweenScale_Image;
    public UILabel UILabel_SelectLabel;
    public UIButton UIButton_OneKeyUpgrade;
    public UIPlaySound UIPlaySound_OneKeyUpgrade;
    public UIButtonScale UIButtonScale_OneKeyUpgrade;
    public UILabel UILabel_OneKeyUpgradeLabel;
    public UIButton UIButton_UnlockButton;
    public UIPlaySound UIPlaySound_UnlockButton;
    public UIButtonScale UIButtonScale_UnlockButton;
    public UILabel UILabel_UnlockCost;
    public UILabel UILabel_RMBUnlockLabel;
    public UISprite UISprite_CostItem;
    public UISprite UISprite_CharacterSelectBg;
    public TweenAlpha TweenAlpha_CharacterSelectBg;
    /// <summary>
    /// base.Init completes before any lookup, so base setup sees only the references that were
    /// already assigned.
    /// </summary>
    public override void Init() {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Each lookup below depends only on the root gameObject and a fixed name, so their order does
    /// not matter. Calling this again searches only for fields that are still null.
    /// </summary>
    public void FillUIData() {
        if(null == NewCharacterPage_NewCharacterPage) {
            NewCharacterPage_NewCharacterPage = NGUIUtils.FindUIObject<NewCharacterPage>(gameObject,"NewCharacterPage");
        }
        // The child name searched for is _Camera, with one leading underscore, while the field
        // name has a double underscore.
        if(null == UICamera__Camera) {
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject,"_Camera");
        }
        if(null == UIAnchor_Anchor_Top) {
            UIAnchor_Anchor_Top = NGUIUtils.FindUIObject<UIAnchor>(gameObject,"Anchor_Top");
        }
        // PlayerHightLight is looked up first as a TweenAlpha and then as a UITexture, with the
        // name spelled the same way in both calls.
        if(null == TweenAlpha_PlayerHightLight) {
            TweenAlpha_PlayerHightLight = NGUIUtils.FindUIObject<TweenAlpha>(gameObject,"PlayerHightLight");
        }
        if(null == UITexture_PlayerHightLight) {
            UITexture_PlayerHightLight = NGUIUtils.FindUIObject<UITexture>(gameObject,"PlayerHightLight");
        }
        if(null == UIPanel_PanelAboveParticle) {
            UIPanel_PanelAboveParticle = NGUIUtils.FindUIObject<UIPanel>(gameObject,"PanelAboveParticle");
        }
        if(null == UITexture_Texture1) {
            UITexture_Texture1 = NGUIUtils.FindUIObject<UITexture>(gameObject,"Texture1");
        }
        // Texture1 supplies both an image and a TweenPosition, kept in two fields.
        if(null == TweenPosition_Texture1) {
            TweenPosition_Texture1 = NGUIUtils.FindUIObject<TweenPosition>(gameObject,"Texture1");
        }
        if(null == UISprite_AlreadySelect) {
            UISprite_AlreadySelect = NGUIUtils.FindUIObject<UISprite>(gameObject,"AlreadySelect");
        }
        if(null == UISprite_Sprite) {
            UISprite_Sprite = NGUIUtils.FindUIObject<UISprite>(gameObject,"Sprite");
        }
        if(null == UILabel_CharacterName) {
            UILabel_CharacterName = NGUIUtils.FindUIObject<UILabel>(gameObject,"CharacterName");
        }
        // The field name EffecGenerator_EffectGenerator differs from the child name searched for,
        // EffectGenerator.
        if(null == EffecGenerator_EffectGenerator) {
            EffecGenerator_EffectGenerator = NGUIUtils.FindUIObject<EffectGenerator>(gameObject,"EffectGenerator");
        }
        if(null == UIAnchor_Anchor_BottomRight) {
            UIAnchor_Anchor_BottomRight = NGUIUtils.FindUIObject<UIAnchor>(gameObject,"Anchor_BottomRight");
        }
        // LeftPageButton is queried four times: for its sprite, scale effect, button and position
        // tween.
        if(null == UISprite_LeftPageButton) {
            UISprite_LeftPageButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"LeftPageButton");
        }
        if(null == UIButtonScale_LeftPageButton) {
            UIButtonScale_LeftPageButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"LeftPageButton");
        }
        if(null == UIButton_LeftPageButton) {
            UIButton_LeftPageButton = NGUIUtils.FindUIObject<UIButton>(gameObject,"LeftPageButton");
        }
        if(null == TweenPosition_LeftPageButton) {
            TweenPosition_LeftPageButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject,"LeftPageButton");
        }
        // Each anchor and each paging button is a separate lookup, so nothing here ties a button
        // to the anchor looked up next to it.
        if(null == UIAnchor_Anchor_BottomLeft) {
            UIAnchor_Anchor_BottomLeft = NGUIUtils.FindUIObject<UIAnchor>(gameObject,"Anchor_BottomLeft");
        }
        // RightPageButton uses the same four component types as LeftPageButton, in a different
        // order that has no effect.
        if(null == UISprite_RightPageButton) {
            UISprite_RightPageButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"RightPageButton");
        }
        if(null == UIButton_RightPageButton) {
            UIButton_RightPageButton = NGUIUtils.FindUIObject<UIButton>(gameObject,"RightPageButton");
        }
        if(null == UIButtonScale_RightPageButton) {
            UIButtonScale_RightPageButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"RightPageButton");
        }
        if(null == TweenPosition_RightPageButton) {
            TweenPosition_RightPageButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject,"RightPageButton");
        }
        if(null == UISprite_Cover) {
            UISprite_Cover = NGUIUtils.FindUIObject<UISprite>(gameObject,"Cover");
        }
        if(null == UISprite_Bg2) {
            UISprite_Bg2 = NGUIUtils.FindUIObject<UISprite>(gameObject,"Bg2");
        }
        // PropertyGrid yields a UIGrid and a TweenPosition, and PropertyItem below yields a
        // UIWidget and a CharacterPropertyItem.
        if(null == UIGrid_PropertyGrid) {
            UIGrid_PropertyGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject,"PropertyGrid");
        }
        if(null == TweenPosition_PropertyGrid) {
            TweenPosition_PropertyGrid = NGUIUtils.FindUIObject<TweenPosition>(gameObject,"PropertyGrid");
        }
        if(null == UIWidget_PropertyItem) {
            UIWidget_PropertyItem = NGUIUtils.FindUIObject<UIWidget>(gameObject,"PropertyItem");
        }
        if(null == CharacterPropertyItem_PropertyItem) {
            CharacterPropertyItem_PropertyItem = NGUIUtils.FindUIObject<CharacterPropertyItem>(gameObject,"PropertyItem");
        }
        // SelectButton, OneKeyUpgrade and UnlockButton are each queried as UIButton, UIPlaySound
        // and UIButtonScale, which gives three fields per button.
        if(null == UIButton_SelectButton) {
            UIButton_SelectButton = NGUIUtils.FindUIObject<UIButton>(gameObject,"SelectButton");
        }
        if(null == UIPlaySound_SelectButton) {
            UIPlaySound_SelectButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject,"SelectButton");
        }
        if(null == UIButtonScale_SelectButton) {
            UIButtonScale_SelectButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"SelectButton");
        }
        // Image is found both as a UISprite and as a TweenScale.
        if(null == UISprite_Image) {
            UISprite_Image = NGUIUtils.FindUIObject<UISprite>(gameObject,"Image");
        }
        if(null == TweenScale_Image) {
            TweenScale_Image = NGUIUtils.FindUIObject<TweenScale>(gameObject,"Image");
        }
        if(null == UILabel_SelectLabel) {
            UILabel_SelectLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"SelectLabel");
        }
        if(null == UIButton_OneKeyUpgrade) {
            UIButton_OneKeyUpgrade = NGUIUtils.FindUIObject<UIButton>(gameObject,"OneKeyUpgrade");
        }
        if(null == UIPlaySound_OneKeyUpgrade) {
            UIPlaySound_OneKeyUpgrade = NGUIUtils.FindUIObject<UIPlaySound>(gameObject,"OneKeyUpgrade");
        }
        if(null == UIButtonScale_OneKeyUpgrade) {
            UIButtonScale_OneKeyUpgrade = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"OneKeyUpgrade");
        }
        // OneKeyUpgradeLabel is looked up under its own name, not as a fourth component of
        // OneKeyUpgrade.
        if(null == UILabel_OneKeyUpgradeLabel) {
            UILabel_OneKeyUpgradeLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"OneKeyUpgradeLabel");
        }
        if(null == UIButton_UnlockButton) {
            UIButton_UnlockButton = NGUIUtils.FindUIObject<UIButton>(gameObject,"UnlockButton");
        }
        if(null == UIPlaySound_UnlockButton) {
            UIPlaySound_UnlockButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject,"UnlockButton");
        }
        if(null == UIButtonScale_UnlockButton) {
            UIButtonScale_UnlockButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"UnlockButton");
        }
        // UnlockCost, RMBUnlockLabel and CostItem are plain UILabel and UISprite lookups, each
        // under its own name.
        if(null == UILabel_UnlockCost) {
            UILabel_UnlockCost = NGUIUtils.FindUIObject<UILabel>(gameObject,"UnlockCost");
        }
        if(null == UILabel_RMBUnlockLabel) {
            UILabel_RMBUnlockLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"RMBUnlockLabel");
        }
        if(null == UISprite_CostItem) {
            UISprite_CostItem = NGUIUtils.FindUIObject<UISprite>(gameObject,"CostItem");
        }
        // CharacterSelectBg is the last pair, a UISprite and a TweenAlpha. If either lookup leaves
        // its field null, only that field is retried on a later FillUIData call.
        if(null == UISprite_CharacterSelectBg) {
            UISprite_CharacterSelectBg = NGUIUtils.FindUIObject<UISprite>(gameObject,"CharacterSelectBg");
        }
        if(null == TweenAlpha_CharacterSelectBg) {
            TweenAlpha_CharacterSelectBg = NGUIUtils.FindUIObject<TweenAlpha>(gameObject,"CharacterSelectBg");
        }
    }
}
