/// <summary>
/// Caches references to the widgets of one list entry: a root sprite and component, an award
/// background, a content label, four button-state sprites and an item grid. Init runs the base
/// setup and then FillUIData. FillUIData fills each null field with NGUIUtils.FindUIObject,
/// searching from this component's gameObject by name. Fields that were assigned earlier are left
/// unchanged.
/// </summary>
public class NewPlayerTaskItemDetail : BaseSubUI
{
    public UISprite UISprite_NewPlayerTaskItem;
    public NewPlayerTaskItem NewPlayerTaskItem_NewPlayerTaskItem;
    public UISprite UISprite_TaskAwardBg;
    public UILabel UILabel_TaskContent;
    public UISprite UISprite_TaskBtnUnfinish;
    public UISprite UISprite_TaskBtnUnreceived;
    public UISprite UISprite_TaskBtnReceived;
    public UISprite UISprite_TaskBtnUnstart;
    public UIGrid UIGrid_ItemGrid;
    public NewPlayerTaskItemDetail()
    {
    }
    /// <summary>
    /// FillUIData runs after base.Init. Until Init has run, any field that was not assigned earlier
    /// is null.
    /// </summary>
    public override void Init()
    {
        base.Init();

        this.FillUIData();
    }
    /// <summary>
    /// Each field is looked up only while it is null, so repeated calls touch only the references
    /// that are still missing.
    /// </summary>
    public void FillUIData()
    {
        if (this.UISprite_NewPlayerTaskItem == null)
        {
            this.UISprite_NewPlayerTaskItem = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "NewPlayerTaskItem");
        }
        // The name "NewPlayerTaskItem" fills both the UISprite above and this component field;
        // only the type parameter differs.
        if (this.NewPlayerTaskItem_NewPlayerTaskItem == null)
        {
            this.NewPlayerTaskItem_NewPlayerTaskItem = NGUIUtils.FindUIObject<NewPlayerTaskItem>(base.gameObject, "NewPlayerTaskItem");
        }
        if (this.UISprite_TaskAwardBg == null)
        {
            this.UISprite_TaskAwardBg = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskAwardBg");
        }
        if (this.UILabel_TaskContent == null)
        {
            this.UILabel_TaskContent = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "TaskContent");
        }
        // Each of the four button-state sprites is looked up by its own name, so each one can be
        // present or absent on its own.
        if (this.UISprite_TaskBtnUnfinish == null)
        {
            this.UISprite_TaskBtnUnfinish = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskBtnUnfinish");
        }
        if (this.UISprite_TaskBtnUnreceived == null)
        {
            this.UISprite_TaskBtnUnreceived = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskBtnUnreceived");
        }
        if (this.UISprite_TaskBtnReceived == null)
        {
            this.UISprite_TaskBtnReceived = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskBtnReceived");
        }
        if (this.UISprite_TaskBtnUnstart == null)
        {
            this.UISprite_TaskBtnUnstart = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "TaskBtnUnstart");
        }
        if (this.UIGrid_ItemGrid == null)
        {
            this.UIGrid_ItemGrid = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "ItemGrid");
        }
    }
}
