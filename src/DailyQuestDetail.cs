/*
 * Collects references for the daily quest view. Init runs base.Init and then FillUIData, whose
 * override fills each null field by passing this gameObject, a component type and a child name to
 * NGUIUtils.FindUIObject. Several names are shared across types, such as "DailyQuest", "BoxBg",
 * "CollectBg", "CollectCover", "Icon" and the three-way "MysteryBoxButton", so each of those names
 * is expected to carry more than one component.
 */
using UnityEngine;

public class DailyQuestDetail : BaseSubUI
{
    public DailyQuestUIMgr DailyQuestUIMgr_DailyQuest;
    public UIWidget UIWidget_DailyQuest;
    public UISprite UISprite_BoxBg;
    public UIDragScrollView UIDragScrollView_BoxBg;
    public UISprite UISprite_CollectBg;
    public UIDragScrollView UIDragScrollView_CollectBg;
    public UILabel UILabel_CollectLab;
    public UILabel UILabel_CollectCountDownNum;
    public UILabel UILabel_CollectLetter;
    public UILabel UILabel_CollectTitle;
    public UISprite UISprite_CollectCover;
    public UIDragScrollView UIDragScrollView_CollectCover;
    public UILabel UILabel_Label;
    public UISprite UISprite_Icon;
    public TweenScale TweenScale_Icon;
    public UIButtonScale UIButtonScale_MysteryBoxButton;
    public UIWidget UIWidget_MysteryBoxButton;
    public TweenPosition TweenPosition_MysteryBoxButton;
    public EffectGenerator EffecGenerator_BoxEffect;
    public UIPanel UIPanel_MysteryBoxIconContainer;
    public UIGrid UIGrid_QuestItemGrid;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    public override void FillUIData()
    {
        if (DailyQuestUIMgr_DailyQuest == null)
            DailyQuestUIMgr_DailyQuest = NGUIUtils.FindUIObject<DailyQuestUIMgr>(gameObject, "DailyQuest");

        if (UIWidget_DailyQuest == null)
            UIWidget_DailyQuest = NGUIUtils.FindUIObject<UIWidget>(gameObject, "DailyQuest");

        // Each background and cover sprite is paired with a UIDragScrollView looked up under the
        // same name, so BoxBg, CollectBg and CollectCover each fill two fields.
        if (UISprite_BoxBg == null)
            UISprite_BoxBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxBg");

        if (UIDragScrollView_BoxBg == null)
            UIDragScrollView_BoxBg = NGUIUtils.FindUIObject<UIDragScrollView>(gameObject, "BoxBg");

        if (UISprite_CollectBg == null)
            UISprite_CollectBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "CollectBg");

        if (UIDragScrollView_CollectBg == null)
            UIDragScrollView_CollectBg = NGUIUtils.FindUIObject<UIDragScrollView>(gameObject, "CollectBg");

        // The four collect labels are looked up by distinct names: CollectLab,
        // CollectCountDownNum, CollectLetter and CollectTitle. Each one stays null on its own if
        // its lookup returns nothing.
        if (UILabel_CollectLab == null)
            UILabel_CollectLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "CollectLab");

        if (UILabel_CollectCountDownNum == null)
            UILabel_CollectCountDownNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "CollectCountDownNum");

        if (UILabel_CollectLetter == null)
            UILabel_CollectLetter = NGUIUtils.FindUIObject<UILabel>(gameObject, "CollectLetter");

        if (UILabel_CollectTitle == null)
            UILabel_CollectTitle = NGUIUtils.FindUIObject<UILabel>(gameObject, "CollectTitle");

        if (UISprite_CollectCover == null)
            UISprite_CollectCover = NGUIUtils.FindUIObject<UISprite>(gameObject, "CollectCover");

        if (UIDragScrollView_CollectCover == null)
            UIDragScrollView_CollectCover = NGUIUtils.FindUIObject<UIDragScrollView>(gameObject, "CollectCover");

        // "Label" is a generic name with no role hint. Check the scene before renaming it or
        // adding another child with that name.
        if (UILabel_Label == null)
            UILabel_Label = NGUIUtils.FindUIObject<UILabel>(gameObject, "Label");

        if (UISprite_Icon == null)
            UISprite_Icon = NGUIUtils.FindUIObject<UISprite>(gameObject, "Icon");

        if (TweenScale_Icon == null)
            TweenScale_Icon = NGUIUtils.FindUIObject<TweenScale>(gameObject, "Icon");

        // MysteryBoxButton yields three fields: a UIButtonScale, a UIWidget and a TweenPosition.
        // If that object is renamed in the scene, all three strings here must change together.
        if (UIButtonScale_MysteryBoxButton == null)
            UIButtonScale_MysteryBoxButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "MysteryBoxButton");

        if (UIWidget_MysteryBoxButton == null)
            UIWidget_MysteryBoxButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "MysteryBoxButton");

        if (TweenPosition_MysteryBoxButton == null)
            TweenPosition_MysteryBoxButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "MysteryBoxButton");

        // The box effect and the icon container panel are the only EffectGenerator and UIPanel
        // lookups in this class.
        if (EffecGenerator_BoxEffect == null)
            EffecGenerator_BoxEffect = NGUIUtils.FindUIObject<EffectGenerator>(gameObject, "BoxEffect");

        if (UIPanel_MysteryBoxIconContainer == null)
            UIPanel_MysteryBoxIconContainer = NGUIUtils.FindUIObject<UIPanel>(gameObject, "MysteryBoxIconContainer");

        // QuestItemGrid is only looked up here; this class adds no quest items to it.
        if (UIGrid_QuestItemGrid == null)
            UIGrid_QuestItemGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "QuestItemGrid");
    }
}
