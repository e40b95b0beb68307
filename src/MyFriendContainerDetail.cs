/*
 * Holds typed references to the parts of a friend-list panel: the player's own id label, the
 * friend grid with an empty-list tip, an edit button, and a friend-count prize button with its
 * icon and amount. Init runs the base setup and then FillUIData. FillUIData looks up each field
 * that is still null by child name and component type through NGUIUtils.FindUIObject. References
 * set before Init are left untouched.
 */
using UnityEngine;
using DataContract;
public class MyFriendContainerDetail : BaseSubUI {
    public UIWidget UIWidget_MyFriendContainer;
    public MyFriendUIPanel MyFriendUIPanel_MyFriendContainer;
    public UILabel UILabel_MyIdValue;
    public UIGrid UIGrid_FriendItemGrid;
    public UILabel UILabel_NotFriendTips;
    public UISprite UISprite_EditorButton;
    public UIButtonScale UIButtonScale_EditorButton;
    public UILabel UILabel_EditorButtonLabel;
    public UILabel UILabel_FriendNumValue;
    public UISprite UISprite_GetFriendNumPrizeButton;
    public UIButtonScale UIButtonScale_GetFriendNumPrizeButton;
    public UILabel UILabel_FriendNumPrizeButtonLabel;
    public UISprite UISprite_FriendNumPrizeIcon;
    public UILabel UILabel_FriendNumPrizeNum;
    /// <summary>
    /// Base setup runs first and the widget fields are filled afterwards, so only pre-assigned
    /// fields exist during base.Init.
    /// </summary>
    public override void Init() {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// The lookups are independent of each other, so their order does not matter. A field whose
    /// lookup leaves it null stays null until FillUIData is called again.
    /// </summary>
    public override void FillUIData() {
        // MyFriendContainer is looked up with two component types, UIWidget and MyFriendUIPanel,
        // and each result is stored in its own field.
        if(null == UIWidget_MyFriendContainer) {
            UIWidget_MyFriendContainer = NGUIUtils.FindUIObject<UIWidget>(gameObject,"MyFriendContainer");
        }
        if(null == MyFriendUIPanel_MyFriendContainer) {
            MyFriendUIPanel_MyFriendContainer = NGUIUtils.FindUIObject<MyFriendUIPanel>(gameObject,"MyFriendContainer");
        }
        if(null == UILabel_MyIdValue) {
            UILabel_MyIdValue = NGUIUtils.FindUIObject<UILabel>(gameObject,"MyIdValue");
        }
        if(null == UIGrid_FriendItemGrid) {
            UIGrid_FriendItemGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject,"FriendItemGrid");
        }
        if(null == UILabel_NotFriendTips) {
            UILabel_NotFriendTips = NGUIUtils.FindUIObject<UILabel>(gameObject,"NotFriendTips");
        }
        if(null == UISprite_EditorButton) {
            UISprite_EditorButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"EditorButton");
        }
        if(null == UIButtonScale_EditorButton) {
            UIButtonScale_EditorButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"EditorButton");
        }
        if(null == UILabel_EditorButtonLabel) {
            UILabel_EditorButtonLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"EditorButtonLabel");
        }
        if(null == UILabel_FriendNumValue) {
            UILabel_FriendNumValue = NGUIUtils.FindUIObject<UILabel>(gameObject,"FriendNumValue");
        }
        // The prize button's sprite and scale-effect fields both come from lookups under the same
        // name, GetFriendNumPrizeButton.
        if(null == UISprite_GetFriendNumPrizeButton) {
            UISprite_GetFriendNumPrizeButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"GetFriendNumPrizeButton");
        }
        if(null == UIButtonScale_GetFriendNumPrizeButton) {
            UIButtonScale_GetFriendNumPrizeButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"GetFriendNumPrizeButton");
        }
        if(null == UILabel_FriendNumPrizeButtonLabel) {
            UILabel_FriendNumPrizeButtonLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"FriendNumPrizeButtonLabel");
        }
        if(null == UISprite_FriendNumPrizeIcon) {
            UISprite_FriendNumPrizeIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"FriendNumPrizeIcon");
        }
        if(null == UILabel_FriendNumPrizeNum) {
            UILabel_FriendNumPrizeNum = NGUIUtils.FindUIObject<UILabel>(gameObject,"FriendNumPrizeNum");
        }
    }
}
