/// <summary>
/// Caches references to the widgets of one page: two cameras, a highlight texture, a name and star
/// area, two toggles, skill and level-up controls, an addition table, left and right paging
/// buttons, select and unlock buttons with cost labels, and a background. Init runs the base setup
/// and then FillUIData. FillUIData fills each field that is still null by calling
/// NGUIUtils.FindUIObject with this component's gameObject, a component type and a name string.
/// Fields set before Init, for example in the Unity Inspector, are kept. Several names are looked
/// up under more than one component type, so one name can fill two or three fields.
/// </summary>
public class NewPetPageDetail : BasePageUI
{
    /// <summary>
    /// Like every field below, this stays null until Init or FillUIData runs, unless it was
    /// assigned beforehand; FillUIData fills it from the name "NewPetPage".
    /// </summary>
    public NewPetPage NewPetPage_NewPetPage;
    /// <summary>
    /// The two cameras are looked up separately by the names "_Camera" and "_CameraFront".
    /// </summary>
    public UICamera UICamera__Camera;
    public UICamera UICamera__CameraFront;
    /// <summary>
    /// Both this TweenAlpha and the UITexture below are looked up with the name "PlayerHightLight";
    /// only the type parameter differs.
    /// </summary>
    public TweenAlpha TweenAlpha_PlayerHightLight;
    public UITexture UITexture_PlayerHightLight;
    public UISprite UISprite_PetNameContainer;
    public UILabel UILabel_PetName;
    public UISprite UISprite_AlreadySelect;
    public UIGrid UIGrid_Star;
    public UISprite UISprite_Sprite;
    public UIPlaySound UIPlaySound_SkillButton;
    public UIToggle UIToggle_SkillButton;
    public UILabel UILabel_SelectLabel;
    public UIPlaySound UIPlaySound_AdditionButton;
    public UIToggle UIToggle_AdditionButton;
    public UILabel UILabel_SkillName;
    public UILabel UILabel_SkillTips;
    public UIGrid UIGrid_LevelUpGrid;
    /// <summary>
    /// The name "item" is passed both for this field and for NewPetSkillAdditionItem_item; the two
    /// lookups differ only in component type.
    /// </summary>
    public NewPetSkillLevelUpItem NewPetSkillLevelUpItem_item;
    public UISprite UISprite_SkillIconBottom;
    public UISprite UISprite_SkillIconMid;
    public UISprite UISprite_SkillIconTop;
    public UILabel UILabel_LevelValue;
    /// <summary>
    /// This field and the next two share the lookup name "LevelUpButton", one for each of UIButton,
    /// UIPlaySound and UIButtonScale.
    /// </summary>
    public UIButton UIButton_LevelUpButton;
    public UIPlaySound UIPlaySound_LevelUpButton;
    public UIButtonScale UIButtonScale_LevelUpButton;
    public UISprite UISprite_LevelUpButtonIcon;
    public UISprite UISprite_CurrencyType;
    public UILabel UILabel_LevelUp;
    public UILabel UILabel_CurrencyNum;
    public UITable UITable_AdditionTable;
    public NewPetSkillAdditionItem NewPetSkillAdditionItem_item;
    public UISprite UISprite_RightPageButton;
    public UIButtonScale UIButtonScale_RightPageButton;
    public TweenPosition TweenPosition_RightPageButton;
    public UISprite UISprite_LeftPageButton;
    public UIButtonScale UIButtonScale_LeftPageButton;
    public TweenPosition TweenPosition_LeftPageButton;
    public UIButton UIButton_SelectButton;
    public UIPlaySound UIPlaySound_SelectButton;
    public UIButtonScale UIButtonScale_SelectButton;
    public UIButton UIButton_UnlockButton;
    public UIPlaySound UIPlaySound_UnlockButton;
    public UIButtonScale UIButtonScale_UnlockButton;
    public UILabel UILabel_UnlockCost;
    public UILabel UILabel_RMBUnlockLabel;
    public UISprite UISprite_CostItem;
    public UISprite UISprite_CharacterSelectBg;
    public TweenAlpha TweenAlpha_CharacterSelectBg;
    /// <summary>
    /// Sets nothing; all references are filled later in FillUIData.
    /// </summary>
    public NewPetPageDetail()
    {
    }
    /// <summary>
    /// base.Init runs before FillUIData, so any setup done by the base class is complete before the
    /// lookups start. Code that reads these fields should do so only after Init has returned.
    /// </summary>
    public override void Init()
    {
        base.Init();

        this.FillUIData();
    }
    /// <summary>
    /// Each block checks one field and calls NGUIUtils.FindUIObject only when that field is null. A
    /// second call therefore retries only the fields that are still unset. Unity's overloaded null
    /// comparison also treats a destroyed component as null, so a later call replaces such a
    /// reference. No block reads another field, so reordering the blocks does not change the
    /// result.
    /// </summary>
    public override void FillUIData()
    {
        if (this.NewPetPage_NewPetPage == null)
        {
            // Every lookup in this method starts from base.gameObject, the object this component
            // is attached to, and names the child by a string literal.
            this.NewPetPage_NewPetPage = NGUIUtils.FindUIObject<NewPetPage>(base.gameObject, "NewPetPage");
        }
        if (this.UICamera__Camera == null)
        {
            this.UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(base.gameObject, "_Camera");
        }
        if (this.UICamera__CameraFront == null)
        {
            this.UICamera__CameraFront = NGUIUtils.FindUIObject<UICamera>(base.gameObject, "_CameraFront");
        }
        // The same name is used again for the UITexture in the next block. A single name can fill
        // both fields because each call asks for a different component type.
        if (this.TweenAlpha_PlayerHightLight == null)
        {
            this.TweenAlpha_PlayerHightLight = NGUIUtils.FindUIObject<TweenAlpha>(base.gameObject, "PlayerHightLight");
        }
        if (this.UITexture_PlayerHightLight == null)
        {
            this.UITexture_PlayerHightLight = NGUIUtils.FindUIObject<UITexture>(base.gameObject, "PlayerHightLight");
        }
        if (this.UISprite_PetNameContainer == null)
        {
            this.UISprite_PetNameContainer = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "PetNameContainer");
        }
        if (this.UILabel_PetName == null)
        {
            this.UILabel_PetName = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "PetName");
        }
        if (this.UISprite_AlreadySelect == null)
        {
            this.UISprite_AlreadySelect = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "AlreadySelect");
        }
        if (this.UIGrid_Star == null)
        {
            this.UIGrid_Star = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "Star");
        }
        if (this.UISprite_Sprite == null)
        {
            this.UISprite_Sprite = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Sprite");
        }
        // "SkillButton" and "AdditionButton" are each looked up twice, once as UIPlaySound and
        // once as UIToggle.
        if (this.UIPlaySound_SkillButton == null)
        {
            this.UIPlaySound_SkillButton = NGUIUtils.FindUIObject<UIPlaySound>(base.gameObject, "SkillButton");
        }
        if (this.UIToggle_SkillButton == null)
        {
            this.UIToggle_SkillButton = NGUIUtils.FindUIObject<UIToggle>(base.gameObject, "SkillButton");
        }
        if (this.UILabel_SelectLabel == null)
        {
            this.UILabel_SelectLabel = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "SelectLabel");
        }
        if (this.UIPlaySound_AdditionButton == null)
        {
            this.UIPlaySound_AdditionButton = NGUIUtils.FindUIObject<UIPlaySound>(base.gameObject, "AdditionButton");
        }
        if (this.UIToggle_AdditionButton == null)
        {
            this.UIToggle_AdditionButton = NGUIUtils.FindUIObject<UIToggle>(base.gameObject, "AdditionButton");
        }
        if (this.UILabel_SkillName == null)
        {
            this.UILabel_SkillName = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "SkillName");
        }
        if (this.UILabel_SkillTips == null)
        {
            this.UILabel_SkillTips = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "SkillTips");
        }
        if (this.UIGrid_LevelUpGrid == null)
        {
            this.UIGrid_LevelUpGrid = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "LevelUpGrid");
        }
        // This lookup passes "item" with the NewPetSkillLevelUpItem type. The lookup for
        // NewPetSkillAdditionItem_item further down passes the same name with a different type.
        if (this.NewPetSkillLevelUpItem_item == null)
        {
            this.NewPetSkillLevelUpItem_item = NGUIUtils.FindUIObject<NewPetSkillLevelUpItem>(base.gameObject, "item");
        }
        if (this.UISprite_SkillIconBottom == null)
        {
            this.UISprite_SkillIconBottom = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "SkillIconBottom");
        }
        if (this.UISprite_SkillIconMid == null)
        {
            this.UISprite_SkillIconMid = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "SkillIconMid");
        }
        if (this.UISprite_SkillIconTop == null)
        {
            this.UISprite_SkillIconTop = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "SkillIconTop");
        }
        if (this.UILabel_LevelValue == null)
        {
            this.UILabel_LevelValue = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "LevelValue");
        }
        // The three "LevelUpButton" lookups are independent. If one of them is null afterwards,
        // the other two are still set.
        if (this.UIButton_LevelUpButton == null)
        {
            this.UIButton_LevelUpButton = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "LevelUpButton");
        }
        if (this.UIPlaySound_LevelUpButton == null)
        {
            this.UIPlaySound_LevelUpButton = NGUIUtils.FindUIObject<UIPlaySound>(base.gameObject, "LevelUpButton");
        }
        if (this.UIButtonScale_LevelUpButton == null)
        {
            this.UIButtonScale_LevelUpButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "LevelUpButton");
        }
        if (this.UISprite_LevelUpButtonIcon == null)
        {
            this.UISprite_LevelUpButtonIcon = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "LevelUpButtonIcon");
        }
        if (this.UISprite_CurrencyType == null)
        {
            this.UISprite_CurrencyType = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CurrencyType");
        }
        if (this.UILabel_LevelUp == null)
        {
            this.UILabel_LevelUp = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "LevelUp");
        }
        if (this.UILabel_CurrencyNum == null)
        {
            this.UILabel_CurrencyNum = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "CurrencyNum");
        }
        if (this.UITable_AdditionTable == null)
        {
            this.UITable_AdditionTable = NGUIUtils.FindUIObject<UITable>(base.gameObject, "AdditionTable");
        }
        // This passes the same "item" name as the NewPetSkillLevelUpItem lookup above, but with
        // the NewPetSkillAdditionItem type.
        if (this.NewPetSkillAdditionItem_item == null)
        {
            this.NewPetSkillAdditionItem_item = NGUIUtils.FindUIObject<NewPetSkillAdditionItem>(base.gameObject, "item");
        }
        // "RightPageButton" here and "LeftPageButton" below are each looked up as UISprite,
        // UIButtonScale and TweenPosition, giving three fields per button.
        if (this.UISprite_RightPageButton == null)
        {
            this.UISprite_RightPageButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "RightPageButton");
        }
        if (this.UIButtonScale_RightPageButton == null)
        {
            this.UIButtonScale_RightPageButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "RightPageButton");
        }
        if (this.TweenPosition_RightPageButton == null)
        {
            this.TweenPosition_RightPageButton = NGUIUtils.FindUIObject<TweenPosition>(base.gameObject, "RightPageButton");
        }
        if (this.UISprite_LeftPageButton == null)
        {
            this.UISprite_LeftPageButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "LeftPageButton");
        }
        if (this.UIButtonScale_LeftPageButton == null)
        {
            this.UIButtonScale_LeftPageButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "LeftPageButton");
        }
        if (this.TweenPosition_LeftPageButton == null)
        {
            this.TweenPosition_LeftPageButton = NGUIUtils.FindUIObject<TweenPosition>(base.gameObject, "LeftPageButton");
        }
        // "SelectButton" and "UnlockButton" each fill three fields: UIButton, UIPlaySound and
        // UIButtonScale.
        if (this.UIButton_SelectButton == null)
        {
            this.UIButton_SelectButton = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "SelectButton");
        }
        if (this.UIPlaySound_SelectButton == null)
        {
            this.UIPlaySound_SelectButton = NGUIUtils.FindUIObject<UIPlaySound>(base.gameObject, "SelectButton");
        }
        if (this.UIButtonScale_SelectButton == null)
        {
            this.UIButtonScale_SelectButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "SelectButton");
        }
        if (this.UIButton_UnlockButton == null)
        {
            this.UIButton_UnlockButton = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "UnlockButton");
        }
        if (this.UIPlaySound_UnlockButton == null)
        {
            this.UIPlaySound_UnlockButton = NGUIUtils.FindUIObject<UIPlaySound>(base.gameObject, "UnlockButton");
        }
        if (this.UIButtonScale_UnlockButton == null)
        {
            this.UIButtonScale_UnlockButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "UnlockButton");
        }
        // The two unlock labels and the CostItem sprite are looked up under their own names,
        // separate from the UnlockButton lookups.
        if (this.UILabel_UnlockCost == null)
        {
            this.UILabel_UnlockCost = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "UnlockCost");
        }
        if (this.UILabel_RMBUnlockLabel == null)
        {
            this.UILabel_RMBUnlockLabel = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "RMBUnlockLabel");
        }
        if (this.UISprite_CostItem == null)
        {
            this.UISprite_CostItem = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CostItem");
        }
        // "CharacterSelectBg" fills both the UISprite here and the TweenAlpha in the last block.
        if (this.UISprite_CharacterSelectBg == null)
        {
            this.UISprite_CharacterSelectBg = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CharacterSelectBg");
        }
        if (this.TweenAlpha_CharacterSelectBg == null)
        {
            this.TweenAlpha_CharacterSelectBg = NGUIUtils.FindUIObject<TweenAlpha>(base.gameObject, "CharacterSelectBg");
        }
    }
}
