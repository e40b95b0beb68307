using UnityEngine;

/// <summary>
/// Binds the in-run stumble hearts: the first heart, the second heart and its background.
/// </summary>
public class HeartUIMgrDetail : BaseSubUI
{
    public UISprite UISprite_Heart1;
    public UISprite UISprite_Heart2;
    public UISprite UISprite_Heart2BG;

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
        if (UISprite_Heart1 == null)
        {
            UISprite_Heart1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Heart1");
        }

        if (UISprite_Heart2 == null)
        {
            UISprite_Heart2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Heart2");
        }

        if (UISprite_Heart2BG == null)
        {
            UISprite_Heart2BG = NGUIUtils.FindUIObject<UISprite>(gameObject, "Heart2BG");
        }
    }
}
