using UnityEngine;

/// <summary>
/// Binds the lottery page's widgets: the award grid, the ticket count, the ticket shop button and its price, the award preview and close buttons.
/// </summary>
public class LotteryPageDetail : BasePageUI
{
    public UIGrid UIGrid_AwardGrid;
    public UILabel UILabel_ShopItemCostLab;
    public UILabel UILabel_TicketNum;
    public UISprite UISprite_AwardShowButton;
    public UISprite UISprite_CloseButton;
    public UISprite UISprite_ShopItemButton;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Looks up by child name only the fields still unset, so assigned ones are kept.
    /// </summary>
    public override void FillUIData()
    {
        if (UIGrid_AwardGrid == null)
        {
            UIGrid_AwardGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "AwardGrid");
        }

        if (UILabel_ShopItemCostLab == null)
        {
            UILabel_ShopItemCostLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "ShopItemCostLab");
        }

        if (UILabel_TicketNum == null)
        {
            UILabel_TicketNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "TicketNum");
        }

        if (UISprite_AwardShowButton == null)
        {
            UISprite_AwardShowButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "AwardShowButton");
        }

        if (UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
        }

        if (UISprite_ShopItemButton == null)
        {
            UISprite_ShopItemButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopItemButton");
        }
    }
}
