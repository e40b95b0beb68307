/*
 * Resolves the pause button and its related widgets. Init calls base.Init, then the FillUIData
 * override fills each null field by child name through NGUIUtils.FindUIObject. "PauseBtn" is
 * queried three times, for a sprite, a UIButtonScale and a TweenPosition, and "ShinningSprite"
 * twice, for a sprite and a TweenAlpha.
 */
using UnityEngine;

public class CommonStuffUIDetail : BaseSubUI
{
    public CommonStuffUI CommonStuffUI_CommonStuffUI;
    public UISprite UISprite_PauseBtn;
    public UIButtonScale UIButtonScale_PauseBtn;
    public TweenPosition TweenPosition_PauseBtn;
    public UILabel UILabel_PauseNumber;
    public UISprite UISprite_PauseStart;
    public UISprite UISprite_PauseFrame;
    public UISprite UISprite_ShinningSprite;
    public TweenAlpha TweenAlpha_ShinningSprite;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    public override void FillUIData()
    {
        if (CommonStuffUI_CommonStuffUI == null)
            CommonStuffUI_CommonStuffUI = NGUIUtils.FindUIObject<CommonStuffUI>(gameObject, "CommonStuffUI");

        // The three PauseBtn lookups are independent, so each of the three fields may end up set
        // or null on its own.
        if (UISprite_PauseBtn == null)
            UISprite_PauseBtn = NGUIUtils.FindUIObject<UISprite>(gameObject, "PauseBtn");

        if (UIButtonScale_PauseBtn == null)
            UIButtonScale_PauseBtn = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "PauseBtn");

        if (TweenPosition_PauseBtn == null)
            TweenPosition_PauseBtn = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "PauseBtn");

        if (UILabel_PauseNumber == null)
            UILabel_PauseNumber = NGUIUtils.FindUIObject<UILabel>(gameObject, "PauseNumber");

        if (UISprite_PauseStart == null)
            UISprite_PauseStart = NGUIUtils.FindUIObject<UISprite>(gameObject, "PauseStart");

        if (UISprite_PauseFrame == null)
            UISprite_PauseFrame = NGUIUtils.FindUIObject<UISprite>(gameObject, "PauseFrame");

        if (UISprite_ShinningSprite == null)
            UISprite_ShinningSprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShinningSprite");

        // Like every lookup here, this one is skipped once the field holds a value, so Inspector
        // assignments take precedence over the name search.
        if (TweenAlpha_ShinningSprite == null)
            TweenAlpha_ShinningSprite = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "ShinningSprite");
    }
}
