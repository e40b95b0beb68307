/*
 * Resolves a day entry's widgets. After base.Init, FillUIData fills each still-null field by
 * looking up a named object under this one with NGUIUtils.FindUIObject, and it keeps any
 * references set earlier.
 */
using UnityEngine;

public class DayItemUIDetail : BaseSubUI 
{
    public UISprite UISprite_DayItemUI;
    public DayItemUI DayItemUI_DayItemUI;
    public UILabel UILabel_PrizeName;
    public UILabel UILabel_Title;
    public UISprite UISprite_AlreadySign;
    public UISprite UISprite_PrizeIcon;

    public override void Init ()
    {
        base.Init ();
        FillUIData ();
    }

    public override void FillUIData()
    {
        if (UISprite_DayItemUI == null)
        {
            // The name "DayItemUI" is searched twice, once for a UISprite and once for the
            // DayItemUI component. Both lookups target the same named object and differ only in
            // the component type.
            UISprite_DayItemUI = NGUIUtils.FindUIObject<UISprite>(gameObject,"DayItemUI");
        }

        if (DayItemUI_DayItemUI == null)
        {
            DayItemUI_DayItemUI = NGUIUtils.FindUIObject<DayItemUI>(gameObject,"DayItemUI");
        }

        if (UILabel_PrizeName == null)
        {
            UILabel_PrizeName = NGUIUtils.FindUIObject<UILabel>(gameObject,"PrizeName");
        }

        if (UILabel_Title == null)
        {
            UILabel_Title = NGUIUtils.FindUIObject<UILabel>(gameObject,"Title");
        }

        if (UISprite_AlreadySign == null)
        {
            UISprite_AlreadySign = NGUIUtils.FindUIObject<UISprite>(gameObject,"AlreadySign");
        }

        if (UISprite_PrizeIcon == null)
        {
            UISprite_PrizeIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"PrizeIcon");
        }
    }
}
