/// <summary>
/// Caches references to the widgets of one shop entry: a root sprite and component, two icons, a
/// count label, a button with cost and gray-state sprites, and a name label with a shadow label.
/// Init runs the base setup and then FillUIData. FillUIData fills each field that is still null
/// with NGUIUtils.FindUIObject, searching from this component's gameObject by name. References
/// assigned earlier are kept as they are.
/// </summary>
public class NewShopItemDetail : BaseSubUI
{
    public UISprite UISprite_NewShopItem;
    public NewShopItem NewShopItem_NewShopItem;
    public UISprite UISprite_ShopItemIcon;
    public UISprite UISprite_ShopItemLittleIcon;
    public UILabel UILabel_ShopItemNum;
    public UISprite UISprite_ShopItemButton;
    public UIButton UIButton_ShopItemButton;
    public UIButtonScale UIButtonScale_ShopItemButton;
    public UILabel UILabel_ShopItemCostLab;
    public UILabel UILabel_ShopItemNameLabel;
    public UILabel UILabel_ShopItemNameShadow;
    public UISprite UISprite_ShopItemButtonGray;
    public NewShopItemDetail()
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
    /// Each lookup runs only while its field is null. Calling this again therefore changes nothing
    /// for fields that are already set and still alive.
    /// </summary>
    public override void FillUIData()
    {
        if (this.UISprite_NewShopItem == null)
        {
            this.UISprite_NewShopItem = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "NewShopItem");
        }
        // The name "NewShopItem" is used for the UISprite above and for this component; the type
        // parameter decides which field is filled.
        if (this.NewShopItem_NewShopItem == null)
        {
            this.NewShopItem_NewShopItem = NGUIUtils.FindUIObject<NewShopItem>(base.gameObject, "NewShopItem");
        }
        if (this.UISprite_ShopItemIcon == null)
        {
            this.UISprite_ShopItemIcon = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "ShopItemIcon");
        }
        if (this.UISprite_ShopItemLittleIcon == null)
        {
            this.UISprite_ShopItemLittleIcon = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "ShopItemLittleIcon");
        }
        if (this.UILabel_ShopItemNum == null)
        {
            this.UILabel_ShopItemNum = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ShopItemNum");
        }
        // "ShopItemButton" fills three fields: UISprite, UIButton and UIButtonScale.
        if (this.UISprite_ShopItemButton == null)
        {
            this.UISprite_ShopItemButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "ShopItemButton");
        }
        if (this.UIButton_ShopItemButton == null)
        {
            this.UIButton_ShopItemButton = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "ShopItemButton");
        }
        if (this.UIButtonScale_ShopItemButton == null)
        {
            this.UIButtonScale_ShopItemButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "ShopItemButton");
        }
        if (this.UILabel_ShopItemCostLab == null)
        {
            this.UILabel_ShopItemCostLab = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ShopItemCostLab");
        }
        // The name label and its shadow are separate labels under different names, so text set on
        // one is not copied to the other.
        if (this.UILabel_ShopItemNameLabel == null)
        {
            this.UILabel_ShopItemNameLabel = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ShopItemNameLabel");
        }
        if (this.UILabel_ShopItemNameShadow == null)
        {
            this.UILabel_ShopItemNameShadow = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ShopItemNameShadow");
        }
        // The gray sprite has its own name, apart from "ShopItemButton", so it can be looked up
        // even when the button lookups come back empty.
        if (this.UISprite_ShopItemButtonGray == null)
        {
            this.UISprite_ShopItemButtonGray = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "ShopItemButtonGray");
        }
    }
}
