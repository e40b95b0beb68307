/// <summary>
/// Caches references to the widgets of a popup: a camera, a close button, three tabs each with a
/// background sprite, a scroll view and three grids. Init runs the base setup and then FillUIData.
/// FillUIData fills each field that is still null with NGUIUtils.FindUIObject, searching from this
/// component's gameObject by a fixed name. References set beforehand are kept. Some names fill more
/// than one field by asking for different component types.
/// </summary>
public class NewPlayerTaskPopUpDetail : BasePopUI
{
    public NewPlayerTaskPopUp NewPlayerTaskPopUp_NewPlayerTaskPopUp;
    public UICamera UICamera__Camera;
    public UISprite UISprite_CloseButton;
    public UIButton UIButton_CloseButton;
    public UIButtonScale UIButtonScale_CloseButton;
    public UISprite UISprite_TaskTabOne;
    public UIButton UIButton_TaskTabOne;
    public UISprite UISprite_TaskTabOneBg;
    public UISprite UISprite_TaskTabTwo;
    public UIButton UIButton_TaskTabTwo;
    public UISprite UISprite_TaskTabTwoBg;
    public UISprite UISprite_TaskTabThree;
    public UIButton UIButton_TaskTabThree;
    public UISprite UISprite_TaskTabThreeBg;
    public UIPanel UIPanel_ScrollView;
    public UIScrollView UIScrollView_ScrollView;
    public UIGrid UIGrid_Grid1;
    public UIGrid UIGrid_Grid2;
    public UIGrid UIGrid_Grid3;
    public NewPlayerTaskPopUpDetail()
    {
    }
    /// <summary>
    /// base.Init runs before FillUIData. Callers should read the fields only after Init has
    /// returned.
    /// </summary>
    public override void Init()
    {
        base.Init();

        this.FillUIData();
    }
    /// <summary>
    /// Each block is guarded by a null check, so the lookup for a field runs only while that field
    /// is unset. Unity's null comparison also counts destroyed components as null, so calling
    /// FillUIData again repopulates such fields.
    /// </summary>
    public override void FillUIData()
    {
        if (this.NewPlayerTaskPopUp_NewPlayerTaskPopUp == null)
        {
            this.NewPlayerTaskPopUp_NewPlayerTaskPopUp = NGUIUtils.FindUIObject<NewPlayerTaskPopUp>(base.gameObject, "NewPlayerTaskPopUp");
        }
        if (this.UICamera__Camera == null)
        {
            this.UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(base.gameObject, "_Camera");
        }
        // "CloseButton" is looked up three times, as UISprite, UIButton and UIButtonScale, each
        // into its own field.
        if (this.UISprite_CloseButton == null)
        {
            this.UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CloseButton");
        }
        if (this.UIButton_CloseButton == null)
        {
            this.UIButton_CloseButton = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "CloseButton");
        }
        if (this.UIButtonScale_CloseButton == null)
        {
            this.UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "CloseButton");
        }
        // Each tab follows the same pattern: its name fills a UISprite and a UIButton, and a
        // separate name ending in "Bg" fills the background sprite.
        if (this.UISprite_TaskTabOne == null)
        {
            this.UISprite_TaskTabOne = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskTabOne");
        }
        if (this.UIButton_TaskTabOne == null)
        {
            this.UIButton_TaskTabOne = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "TaskTabOne");
        }
        if (this.UISprite_TaskTabOneBg == null)
        {
            this.UISprite_TaskTabOneBg = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskTabOneBg");
        }
        if (this.UISprite_TaskTabTwo == null)
        {
            this.UISprite_TaskTabTwo = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskTabTwo");
        }
        if (this.UIButton_TaskTabTwo == null)
        {
            this.UIButton_TaskTabTwo = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "TaskTabTwo");
        }
        if (this.UISprite_TaskTabTwoBg == null)
        {
            this.UISprite_TaskTabTwoBg = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskTabTwoBg");
        }
        if (this.UISprite_TaskTabThree == null)
        {
            this.UISprite_TaskTabThree = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskTabThree");
        }
        if (this.UIButton_TaskTabThree == null)
        {
            this.UIButton_TaskTabThree = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "TaskTabThree");
        }
        if (this.UISprite_TaskTabThreeBg == null)
        {
            this.UISprite_TaskTabThreeBg = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskTabThreeBg");
        }
        // "ScrollView" fills both the UIPanel here and the UIScrollView in the next block.
        if (this.UIPanel_ScrollView == null)
        {
            this.UIPanel_ScrollView = NGUIUtils.FindUIObject<UIPanel>(base.gameObject, "ScrollView");
        }
        if (this.UIScrollView_ScrollView == null)
        {
            this.UIScrollView_ScrollView = NGUIUtils.FindUIObject<UIScrollView>(base.gameObject, "ScrollView");
        }
        // The three grids are found under the names "Grid1", "Grid2" and "Grid3"; each is checked
        // and filled independently of the others.
        if (this.UIGrid_Grid1 == null)
        {
            this.UIGrid_Grid1 = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "Grid1");
        }
        if (this.UIGrid_Grid2 == null)
        {
            this.UIGrid_Grid2 = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "Grid2");
        }
        if (this.UIGrid_Grid3 == null)
        {
            this.UIGrid_Grid3 = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "Grid3");
        }
    }
}
