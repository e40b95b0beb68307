/*
 * Binds the NGUI widgets of one achievement list entry to public fields. Init runs the base setup
 * and then FillUIData, which searches this GameObject for a child of the given name to fill any
 * field still unassigned. Fields set in the inspector are kept, because each lookup runs only when
 * its field is null.
 */
using UnityEngine;

public class AchievementItemDetail : BaseSubUI {
    public UISprite UISprite_AchievementItem;
    public AchievementItem AchievementItem_AchievementItem;
    public UISprite UISprite_AchvAwardBg;
    public UILabel UILabel_AchvContent;
    public UISprite UISprite_AchvBtnUnfinish;
    public UISprite UISprite_AchvBtnUnreceived;
    public UISprite UISprite_AchvBtnReceived;
    public UIGrid UIGrid_ItemGrid;

    public override void Init() {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Can be called again. A repeat call only retries the lookups for fields that are still null,
    /// such as widgets the first search did not find.
    /// </summary>
    public void FillUIData() {
        if(	UISprite_AchievementItem == null){
            UISprite_AchievementItem = NGUIUtils.FindUIObject<UISprite>(gameObject, "AchievementItem");
        }
        if(	AchievementItem_AchievementItem == null){
            // Searches the same child name as the sprite above, so both fields come from an object
            // named AchievementItem.
            AchievementItem_AchievementItem = NGUIUtils.FindUIObject<AchievementItem>(gameObject, "AchievementItem");
        }
        if(	UISprite_AchvAwardBg == null){
            UISprite_AchvAwardBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "AchvAwardBg");
        }
        if(	UILabel_AchvContent == null){
            UILabel_AchvContent = NGUIUtils.FindUIObject<UILabel>(gameObject, "AchvContent");
        }
        if(	UISprite_AchvBtnUnfinish == null){
            UISprite_AchvBtnUnfinish = NGUIUtils.FindUIObject<UISprite>(gameObject, "AchvBtnUnfinish");
        }
        if(	UISprite_AchvBtnUnreceived == null){
            UISprite_AchvBtnUnreceived = NGUIUtils.FindUIObject<UISprite>(gameObject, "AchvBtnUnreceived");
        }
        if(	UISprite_AchvBtnReceived == null){
            UISprite_AchvBtnReceived = NGUIUtils.FindUIObject<UISprite>(gameObject, "AchvBtnReceived");
        }
        if(	UIGrid_ItemGrid == null){
            UIGrid_ItemGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "ItemGrid");
        }
    }
}
