/*
 * Binds the widgets of one card slot in a mystery prize pool: the slot background, the prize icon
 * and count, a container showing how many of the prize are owned, and a container with an
 * upgrade-available icon. Init runs the base setup and then FillUIData. FillUIData fills every
 * null field through NGUIUtils.FindUIObject, using the field's component type and a child name.
 */
using UnityEngine;
using DataContract;
//<summary>
//神秘卡池，祝福卡片槽
//</summary>
public class MysteryPrizeBaseDetail : BaseSubUI {
    public MysteryPrizeItem MysteryPrizeItem_MysteryPrizeBase;
    public UISprite UISprite_Background;
    public UILabel UILabel_PrizeNum;
    public UISprite UISprite_PrizeIcon;
    public UIWidget UIWidget_OwnPrizeCountContainer;
    public UISprite UISprite_OwnPrizeIcon;
    public UISprite UISprite_OwnPrizeNumBase;
    public UILabel UILabel_OwnPrizeNum;
    public UIWidget UIWidget_CanUpdateCountContainer;
    public UISprite UISprite_CanUpdateIcon;
    /// <summary>
    /// FillUIData runs after base.Init, so base setup cannot rely on fields that were not assigned
    /// beforehand.
    /// </summary>
    public override void Init() {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Only fields that are still null are looked up, so references set in the inspector take
    /// priority over the name search.
    /// </summary>
    public override void FillUIData() {
        if(null == MysteryPrizeItem_MysteryPrizeBase) {
            MysteryPrizeItem_MysteryPrizeBase = NGUIUtils.FindUIObject<MysteryPrizeItem>(gameObject,"MysteryPrizeBase");
        }
        if(null == UISprite_Background) {
            UISprite_Background = NGUIUtils.FindUIObject<UISprite>(gameObject,"Background");
        }
        if(null == UILabel_PrizeNum) {
            UILabel_PrizeNum = NGUIUtils.FindUIObject<UILabel>(gameObject,"PrizeNum");
        }
        if(null == UISprite_PrizeIcon) {
            UISprite_PrizeIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"PrizeIcon");
        }
        // The owned-count and can-update containers are stored as UIWidget fields. They are
        // separate from the icon sprites and label, which are looked up under their own names.
        if(null == UIWidget_OwnPrizeCountContainer) {
            UIWidget_OwnPrizeCountContainer = NGUIUtils.FindUIObject<UIWidget>(gameObject,"OwnPrizeCountContainer");
        }
        if(null == UISprite_OwnPrizeIcon) {
            UISprite_OwnPrizeIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"OwnPrizeIcon");
        }
        if(null == UISprite_OwnPrizeNumBase) {
            UISprite_OwnPrizeNumBase = NGUIUtils.FindUIObject<UISprite>(gameObject,"OwnPrizeNumBase");
        }
        if(null == UILabel_OwnPrizeNum) {
            UILabel_OwnPrizeNum = NGUIUtils.FindUIObject<UILabel>(gameObject,"OwnPrizeNum");
        }
        if(null == UIWidget_CanUpdateCountContainer) {
            UIWidget_CanUpdateCountContainer = NGUIUtils.FindUIObject<UIWidget>(gameObject,"CanUpdateCountContainer");
        }
        if(null == UISprite_CanUpdateIcon) {
            UISprite_CanUpdateIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"CanUpdateIcon");
        }
    }
}
