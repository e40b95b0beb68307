///恭喜您发现了这里有自刷新代码！！！不能再手动改此文件咯

using UnityEngine;

/// <summary>
/// Holds references to the widgets, grids, tweens, tip sprites, guide fingers and effect generator
/// of the unlocked main page, and resolves them when the page starts up. Init runs the base setup
/// and then FillUIData. FillUIData fills each still-null field by searching under a fixed child
/// name with the field's component type. Several names are searched more than once with different
/// types, so one child name can back two or three fields. Fields that are already assigned, for
/// example in the Unity inspector, are left as they are, and repeat calls change nothing that is
/// already set.
/// </summary>
public class UnLockedMainPageDetail : BaseSubUI
{
    /// <summary>
    /// Resolved under "UnLockedMainPage" with the class type it holds, like every other field here:
    /// one name string and one component type per field.
    /// </summary>
    public UnLockedMainPage UnLockedMainPage_UnLockedMainPage;
    public UITable UITable_TopLeftGrid;
    /// <summary>
    /// TopLeftGrid is searched twice under one name, once as a UITable and once as a TweenPosition,
    /// so both references come from the same name string.
    /// </summary>
    public TweenPosition TweenPosition_TopLeftGrid;
    public UIWidget UIWidget_ASettingButton;
    public UISprite UISprite_SettingTips;
    public UIWidget UIWidget_AZSocialButton;
    public UIWidget UIWidget_BWebPageButton;
    public UIWidget UIWidget_CPackageAButton;
    public UITexture UITexture_PackageAIcon;
    public UIWidget UIWidget_DPackageBButton;
    public UITexture UITexture_PackageBIcon;
    public UIWidget UIWidget_FLotteryPageButton;
    public UIWidget UIWidget_GSignPageButton;
    public UIWidget UIWidget_HFlashSaleButton;
    /// <summary>
    /// TopRightGrid pairs a UIGrid with a TweenPosition under one name, in the same way as
    /// TopLeftGrid.
    /// </summary>
    public UIGrid UIGrid_TopRightGrid;
    public TweenPosition TweenPosition_TopRightGrid;
    public UIButtonScale UIButtonScale_APVPButton;
    public UIButtonScale UIButtonScale_BShopButton;
    public UIButtonScale UIButtonScale_CCollectExchangeButton;
    public UIButtonScale UIButtonScale_DLuckyStarButton;
    public UIButtonScale UIButtonScale_ENewPlayerButton;
    /// <summary>
    /// ETaskTips is a separate name from ETaskButton, so the tip sprite and the button scale are
    /// searched independently.
    /// </summary>
    public UISprite UISprite_ETaskTips;
    public UIButtonScale UIButtonScale_ETaskButton;
    public UIButtonScale UIButtonScale_GCustomService;
    /// <summary>
    /// MysteryBoxButton is searched three times, giving a UIButtonScale, a UIWidget and the
    /// TweenPosition below from one name string.
    /// </summary>
    public UIButtonScale UIButtonScale_MysteryBoxButton;
    public UIWidget UIWidget_MysteryBoxButton;
    public TweenPosition TweenPosition_MysteryBoxButton;
    public EffectGenerator EffectGenerator_BoxEffect;
    public UIPanel UIPanel_MysteryBoxIconContainer;
    /// <summary>
    /// Icon backs both this UISprite and the TweenScale below, found under the short name "Icon".
    /// </summary>
    public UISprite UISprite_Icon;
    public TweenScale TweenScale_Icon;
    public UISprite UISprite_FreeTips;
    /// <summary>
    /// Declared after FreeTips but resolved right after HFlashSaleButton. Its search string is the
    /// full "UISprite_flashSaleTips", prefix included, so the child must carry that exact name for
    /// the lookup to match.
    /// </summary>
    public UISprite UISprite_flashSaleTips;
    public UISprite UISprite_MysteryBoxBackground;
    public UISprite UISprite_GuideFinger;
    /// <summary>
    /// The guide finger sprite and its TweenPosition share the name "GuideFinger"; BuildGuideFinger
    /// below is a separate pair with its own name.
    /// </summary>
    public TweenPosition TweenPosition_GuideFinger;
    public UIButtonScale UIButtonScale_StartButton;
    /// <summary>
    /// StartButton and BuildButton each pair a button component with a TweenPosition under a single
    /// name.
    /// </summary>
    public TweenPosition TweenPosition_StartButton;
    public UIWidget UIWidget_BuildButton;
    public TweenPosition TweenPosition_BuildButton;
    public UISprite UISprite_BuildCanLevelUpTips;
    /// <summary>
    /// TopParent is looked up only as a TweenPosition; no other field uses that name.
    /// </summary>
    public TweenPosition TweenPosition_TopParent;
    public UISprite UISprite_AchievementButton;
    /// <summary>
    /// AchievementButton backs both the UISprite above and this UIButtonScale.
    /// </summary>
    public UIButtonScale UIButtonScale_AchievementButton;
    public UISprite UISprite_QuestTips;
    public UIWidget UIWidget_CharacterButton;
    public UIWidget UIWidget_PetCharacterButton;
    public UIWidget UIWidget_PackageBoxButton;
    /// <summary>
    /// FullScreenCollider is held as a plain UIWidget; nothing in this class sizes or toggles it.
    /// </summary>
    public UIWidget UIWidget_FullScreenCollider;
    public UISprite UISprite_BuildGuideFinger;
    public TweenPosition TweenPosition_BuildGuideFinger;
    public UISprite UISprite_GuideMask;

    public override void Init()
    {
        // Base setup finishes before any reference is resolved.
        base.Init();
        // Resolving here means every field is populated, where the lookups succeed, before Init
        // returns.
        FillUIData();
    }

    public override void FillUIData()
    {
        // The null check keeps any reference already assigned and skips its search; the same guard
        // wraps every lookup below.
        if(UnLockedMainPage_UnLockedMainPage == null)
        {
            UnLockedMainPage_UnLockedMainPage = NGUIUtils.FindUIObject<UnLockedMainPage>(gameObject, "UnLockedMainPage");
        }
        if(UITable_TopLeftGrid == null)
        {
            UITable_TopLeftGrid = NGUIUtils.FindUIObject<UITable>(gameObject, "TopLeftGrid");
        }
        if(TweenPosition_TopLeftGrid == null)
        {
            TweenPosition_TopLeftGrid = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "TopLeftGrid");
        }
        if(UIWidget_ASettingButton == null)
        {
            UIWidget_ASettingButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "ASettingButton");
        }
        if(UISprite_SettingTips == null)
        {
            UISprite_SettingTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "SettingTips");
        }
        if(UIWidget_AZSocialButton == null)
        {
            UIWidget_AZSocialButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "AZSocialButton");
        }
        if(UIWidget_BWebPageButton == null)
        {
            UIWidget_BWebPageButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "BWebPageButton");
        }
        if(UIWidget_CPackageAButton == null)
        {
            UIWidget_CPackageAButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "CPackageAButton");
        }
        if(UITexture_PackageAIcon == null)
        {
            UITexture_PackageAIcon = NGUIUtils.FindUIObject<UITexture>(gameObject, "PackageAIcon");
        }
        if(UIWidget_DPackageBButton == null)
        {
            UIWidget_DPackageBButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "DPackageBButton");
        }
        if(UITexture_PackageBIcon == null)
        {
            UITexture_PackageBIcon = NGUIUtils.FindUIObject<UITexture>(gameObject, "PackageBIcon");
        }
        if(UIWidget_FLotteryPageButton == null)
        {
            UIWidget_FLotteryPageButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "FLotteryPageButton");
        }
        if(UIWidget_GSignPageButton == null)
        {
            UIWidget_GSignPageButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "GSignPageButton");
        }
        if(UIWidget_HFlashSaleButton == null)
        {
            UIWidget_HFlashSaleButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "HFlashSaleButton");
        }
        // This lookup sits out of declaration order. The name string is "UISprite_flashSaleTips"
        // rather than a bare child name, so renaming that child means editing this string as well.
        if(UISprite_flashSaleTips == null)
        {
            UISprite_flashSaleTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "UISprite_flashSaleTips");
        }
        if(UIGrid_TopRightGrid == null)
        {
            UIGrid_TopRightGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "TopRightGrid");
        }
        if(TweenPosition_TopRightGrid == null)
        {
            TweenPosition_TopRightGrid = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "TopRightGrid");
        }
        if(UIButtonScale_APVPButton == null)
        {
            UIButtonScale_APVPButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "APVPButton");
        }
        if(UIButtonScale_BShopButton == null)
        {
            UIButtonScale_BShopButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "BShopButton");
        }
        if(UIButtonScale_CCollectExchangeButton == null)
        {
            UIButtonScale_CCollectExchangeButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "CCollectExchangeButton");
        }
        if(UIButtonScale_DLuckyStarButton == null)
        {
            UIButtonScale_DLuckyStarButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "DLuckyStarButton");
        }
        if(UIButtonScale_ENewPlayerButton == null)
        {
            UIButtonScale_ENewPlayerButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "ENewPlayerButton");
        }
        if(UISprite_ETaskTips == null)
        {
            UISprite_ETaskTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "ETaskTips");
        }
        if(UIButtonScale_ETaskButton == null)
        {
            UIButtonScale_ETaskButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "ETaskButton");
        }
        if(UIButtonScale_GCustomService == null)
        {
            UIButtonScale_GCustomService = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "GCustomService");
        }
        if(UIButtonScale_MysteryBoxButton == null)
        {
            UIButtonScale_MysteryBoxButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "MysteryBoxButton");
        }
        // This and the next lookup repeat the search for "MysteryBoxButton" that gave the
        // UIButtonScale, each with a different component type.
        if(UIWidget_MysteryBoxButton == null)
        {
            UIWidget_MysteryBoxButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "MysteryBoxButton");
        }
        if(TweenPosition_MysteryBoxButton == null)
        {
            TweenPosition_MysteryBoxButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "MysteryBoxButton");
        }
        if(EffectGenerator_BoxEffect == null)
        {
            EffectGenerator_BoxEffect = NGUIUtils.FindUIObject<EffectGenerator>(gameObject, "BoxEffect");
        }
        if(UIPanel_MysteryBoxIconContainer == null)
        {
            UIPanel_MysteryBoxIconContainer = NGUIUtils.FindUIObject<UIPanel>(gameObject, "MysteryBoxIconContainer");
        }
        if(UISprite_Icon == null)
        {
            UISprite_Icon = NGUIUtils.FindUIObject<UISprite>(gameObject, "Icon");
        }
        if(TweenScale_Icon == null)
        {
            // The same "Icon" name is searched again, this time for the TweenScale component.
            TweenScale_Icon = NGUIUtils.FindUIObject<TweenScale>(gameObject, "Icon");
        }
        if(UISprite_FreeTips == null)
        {
            UISprite_FreeTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "FreeTips");
        }
        if(UISprite_MysteryBoxBackground == null)
        {
            UISprite_MysteryBoxBackground = NGUIUtils.FindUIObject<UISprite>(gameObject, "MysteryBoxBackground");
        }
        if(UISprite_GuideFinger == null)
        {
            UISprite_GuideFinger = NGUIUtils.FindUIObject<UISprite>(gameObject, "GuideFinger");
        }
        if(TweenPosition_GuideFinger == null)
        {
            TweenPosition_GuideFinger = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "GuideFinger");
        }
        if(UIButtonScale_StartButton == null)
        {
            UIButtonScale_StartButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "StartButton");
        }
        if(TweenPosition_StartButton == null)
        {
            TweenPosition_StartButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "StartButton");
        }
        if(UIWidget_BuildButton == null)
        {
            UIWidget_BuildButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "BuildButton");
        }
        if(TweenPosition_BuildButton == null)
        {
            TweenPosition_BuildButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "BuildButton");
        }
        if(UISprite_BuildCanLevelUpTips == null)
        {
            UISprite_BuildCanLevelUpTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuildCanLevelUpTips");
        }
        if(TweenPosition_TopParent == null)
        {
            TweenPosition_TopParent = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "TopParent");
        }
        if(UISprite_AchievementButton == null)
        {
            UISprite_AchievementButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "AchievementButton");
        }
        if(UIButtonScale_AchievementButton == null)
        {
            // The second search for "AchievementButton", this time for the UIButtonScale.
            UIButtonScale_AchievementButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "AchievementButton");
        }
        if(UISprite_QuestTips == null)
        {
            UISprite_QuestTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "QuestTips");
        }
        if(UIWidget_CharacterButton == null)
        {
            UIWidget_CharacterButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "CharacterButton");
        }
        if(UIWidget_PetCharacterButton == null)
        {
            UIWidget_PetCharacterButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "PetCharacterButton");
        }
        if(UIWidget_PackageBoxButton == null)
        {
            UIWidget_PackageBoxButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "PackageBoxButton");
        }
        if(UIWidget_FullScreenCollider == null)
        {
            UIWidget_FullScreenCollider = NGUIUtils.FindUIObject<UIWidget>(gameObject, "FullScreenCollider");
        }
        if(UISprite_BuildGuideFinger == null)
        {
            UISprite_BuildGuideFinger = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuildGuideFinger");
        }
        if(TweenPosition_BuildGuideFinger == null)
        {
            TweenPosition_BuildGuideFinger = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "BuildGuideFinger");
        }
        // No lookup reads another field, so reordering these blocks does not change which
        // references get set.
        if(UISprite_GuideMask == null)
        {
            UISprite_GuideMask = NGUIUtils.FindUIObject<UISprite>(gameObject, "GuideMask");
        }
    }

}
