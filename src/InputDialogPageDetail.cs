using UnityEngine;

/// <summary>
/// Binds the input dialog's widgets: the title, the input box, the wrong-input tip, the confirm and close buttons.
/// </summary>
public class InputDialogPageDetail : BasePopUI
{
    public UIButtonScale UIButtonScale_YesButton;
    public UIInput UIInput_Inputbox;
    public UILabel UILabel_Title;
    public UILabel UILabel_WrongTips;
    public UISprite UISprite_CloseButton;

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
        if (UIButtonScale_YesButton == null)
        {
            UIButtonScale_YesButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "YesButton");
        }

        if (UIInput_Inputbox == null)
        {
            UIInput_Inputbox = NGUIUtils.FindUIObject<UIInput>(gameObject, "Inputbox");
        }

        if (UILabel_Title == null)
        {
            UILabel_Title = NGUIUtils.FindUIObject<UILabel>(gameObject, "Title");
        }

        if (UILabel_WrongTips == null)
        {
            UILabel_WrongTips = NGUIUtils.FindUIObject<UILabel>(gameObject, "WrongTips");
        }

        if (UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
        }
    }
}
