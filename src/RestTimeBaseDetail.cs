/*
 * Locates a rest-time display, made up of a clock base, a clock top and a label, together with its
 * RestTimeBaseManager. Only fields left unset are filled, when Init runs the base initialization
 * and then FillUIData.
 */
using UnityEngine;

[AddComponentMenu("UICode/SubUI-RestTimeBaseDetail")]
public class RestTimeBaseDetail : BaseSubUI
{
    #region member properties
    #endregion

    #region member variables

    public UISprite UISprite_RestTimeBase;
    public RestTimeBaseManager RestTimeBaseManager_RestTimeBase;
    public UISprite UISprite_ClockBase;
    public UISprite UISprite_ClockTop;
    public UILabel UILabel_Label;

    #endregion
    
    #region init functions
    // Use this for initialization
    public override void Init () {
        base.Init();
        FillUIData();
    }
    
    //填充Panel中的所有object
    public override void FillUIData()
    {
        if(UISprite_RestTimeBase == null)
        {
            UISprite_RestTimeBase = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"RestTimeBase");
        }
        if(RestTimeBaseManager_RestTimeBase == null)
        {
            // Shares the name RestTimeBase with the sprite above; the two lookups differ only in
            // the requested component type.
            RestTimeBaseManager_RestTimeBase = NGUIUtils.FindUIObject<RestTimeBaseManager>(this.gameObject,"RestTimeBase");
        }
        if(UISprite_ClockBase == null)
        {
            UISprite_ClockBase = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"ClockBase");
        }
        if(UISprite_ClockTop == null)
        {
            UISprite_ClockTop = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"ClockTop");
        }
        if(UILabel_Label == null)
        {
            // This is the last lookup. The fields are only assigned here, and this class does no
            // further setup on them.
            UILabel_Label = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"Label");
        }
    }
    #endregion
}
