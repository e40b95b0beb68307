/// <summary>
/// Caches references to the widgets of a ranking popup: a grid, the labels and sprites of a rank
/// row, a close button, a tips label and a camera. Init runs the base setup and then FillUIData.
/// FillUIData fills each null field with NGUIUtils.FindUIObject, searching from this component's
/// gameObject by name, and leaves existing references untouched.
/// </summary>
public class NewRankPopUpDetail : BasePopUI
{
    public NewRankPopUp NewRankPopUp_NewRankPopUp;
    public UIGrid UIGrid_RankGrid;
    public UILabel UILabel_RankItemRankLab;
    public UILabel UILabel_RankItemIDLab;
    public UISprite UISprite_RankItemHeadBg;
    public UISprite UISprite_RankItemHead;
    public UILabel UILabel_RankItemNameLab;
    public UISprite UISprite_RankItemIcon;
    public UISprite UISprite_CloseButton;
    public UILabel UILabel_Tips;
    public UICamera UICamera__Camera;
    public NewRankPopUpDetail()
    {
    }
    /// <summary>
    /// The lookups in FillUIData run only after base.Init, and unassigned fields stay null until
    /// then.
    /// </summary>
    public override void Init()
    {
        base.Init();

        this.FillUIData();
    }
    /// <summary>
    /// Each field is filled only while it is null, so calling this again retries just the missing
    /// references.
    /// </summary>
    public void FillUIData()
    {
        if (this.NewRankPopUp_NewRankPopUp == null)
        {
            this.NewRankPopUp_NewRankPopUp = NGUIUtils.FindUIObject<NewRankPopUp>(base.gameObject, "NewRankPopUp");
        }
        if (this.UIGrid_RankGrid == null)
        {
            this.UIGrid_RankGrid = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "RankGrid");
        }
        // The rank-row labels and sprites are each looked up once by their own name from this
        // object's gameObject, with no index or loop.
        if (this.UILabel_RankItemRankLab == null)
        {
            this.UILabel_RankItemRankLab = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "RankItemRankLab");
        }
        if (this.UILabel_RankItemIDLab == null)
        {
            this.UILabel_RankItemIDLab = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "RankItemIDLab");
        }
        if (this.UISprite_RankItemHeadBg == null)
        {
            this.UISprite_RankItemHeadBg = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "RankItemHeadBg");
        }
        if (this.UISprite_RankItemHead == null)
        {
            this.UISprite_RankItemHead = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "RankItemHead");
        }
        if (this.UILabel_RankItemNameLab == null)
        {
            this.UILabel_RankItemNameLab = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "RankItemNameLab");
        }
        if (this.UISprite_RankItemIcon == null)
        {
            this.UISprite_RankItemIcon = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "RankItemIcon");
        }
        if (this.UISprite_CloseButton == null)
        {
            this.UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CloseButton");
        }
        if (this.UILabel_Tips == null)
        {
            this.UILabel_Tips = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "Tips");
        }
        // The camera is looked up under the name "_Camera", like the first camera field in the
        // other popup and page classes.
        if (this.UICamera__Camera == null)
        {
            this.UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(base.gameObject, "_Camera");
        }
    }
}
