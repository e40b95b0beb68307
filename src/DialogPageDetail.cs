/*
 * Collects the widgets of a dialog pop-up: a title, content text, a button grid, and No, Yes and
 * Close buttons. Init runs the BasePopUI initialization and then FillUIData. FillUIData assigns
 * every null field from NGUIUtils.FindUIObject on this object's hierarchy, keyed by name, and
 * keeps fields that already hold a value. The three button names ("NoButton", "YesButton" and
 * "CloseButton") are each queried twice, once for the UISprite and once for the UIButtonScale on
 * them.
 */
using UnityEngine;

public class DialogPageDetail : BasePopUI 
{
    public DialogPage DialogPage_DialogPage;
    public UICamera UICamera__Camera;
    public UISprite UISprite_BaseFrame;
    public UILabel UILabel_Title;
    public UILabel UILabel_Content;
    public UIGrid UIGrid_ButtonGrid;
    public UISprite UISprite_NoButton;
    public UIButtonScale UIButtonScale_NoButton;
    public UILabel UILabel_NotButtonLabel;
    public UISprite UISprite_YesButton;
    public UIButtonScale UIButtonScale_YesButton;
    public UILabel UILabel_YesButtonLabel;
    public UISprite UISprite_CloseButton;
    public UIButtonScale UIButtonScale_CloseButton;

    public override void Init ()
    {
        base.Init ();
        FillUIData ();
    }

    /// <summary>
    /// This method is declared without override. Init calls it directly after base.Init, and a
    /// repeated call retries only the fields that are still null.
    /// </summary>
    public void FillUIData()
    {
        if (DialogPage_DialogPage == null)
        {
            DialogPage_DialogPage = NGUIUtils.FindUIObject<DialogPage>(gameObject,"DialogPage");
        }

        if (UICamera__Camera == null)
        {
            // The lookup key is "_Camera", with a leading underscore, and the field name keeps
            // that underscore after its type prefix.
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject,"_Camera");
        }

        if (UISprite_BaseFrame == null)
        {
            UISprite_BaseFrame = NGUIUtils.FindUIObject<UISprite>(gameObject,"BaseFrame");
        }

        if (UILabel_Title == null)
        {
            UILabel_Title = NGUIUtils.FindUIObject<UILabel>(gameObject,"Title");
        }

        if (UILabel_Content == null)
        {
            UILabel_Content = NGUIUtils.FindUIObject<UILabel>(gameObject,"Content");
        }

        if (UIGrid_ButtonGrid == null)
        {
            UIGrid_ButtonGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject,"ButtonGrid");
        }

        if (UISprite_NoButton == null)
        {
            UISprite_NoButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"NoButton");
        }

        if (UIButtonScale_NoButton == null)
        {
            UIButtonScale_NoButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"NoButton");
        }

        if (UILabel_NotButtonLabel == null)
        {
            // The No button's label is found under "NotButtonLabel", which is spelled differently
            // from "NoButton". The key must match the hierarchy name exactly.
            UILabel_NotButtonLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"NotButtonLabel");
        }

        if (UISprite_YesButton == null)
        {
            UISprite_YesButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"YesButton");
        }

        if (UIButtonScale_YesButton == null)
        {
            UIButtonScale_YesButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"YesButton");
        }

        if (UILabel_YesButtonLabel == null)
        {
            UILabel_YesButtonLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"YesButtonLabel");
        }

        if (UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"CloseButton");
        }

        if (UIButtonScale_CloseButton == null)
        {
            UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"CloseButton");
        }
    }
}
