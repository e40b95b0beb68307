/*
 * Links the widgets of one match record entry: a background, a result label, and a name and face
 * icon for each of the two players. Each player's name and icon are grouped under a MyFace or
 * HisFace widget. Init runs the base initialization and then FillUIData. FillUIData fills only the
 * null fields, using NGUIUtils.FindUIObject and a child name.
 */
using UnityEngine;

[AddComponentMenu("UICode/SubUI-RecordItemUIDetail")]
public class RecordItemUIDetail : BaseSubUI
{
    #region member properties
    #endregion

    #region member variables

    public RecordItemUI RecordItemUI_RecordItemUI;
    public UISprite UISprite_Background;
    public UILabel UILabel_ResultTips;
    public UIWidget UIWidget_MyFace;
    public UILabel UILabel_MyName;
    public UISprite UISprite_Sprite;
    /// <summary>
    /// Declared as UISprite, and the lookup below also requests UISprite; UITexture_HisFaceIcon is
    /// typed and resolved the same way.
    /// </summary>
    public UISprite UITexture_MyFaceIcon;
    public UIWidget UIWidget_HisFace;
    public UILabel UILabel_HisName;
    public UISprite UITexture_HisFaceIcon;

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
        if(RecordItemUI_RecordItemUI == null)
        {
            RecordItemUI_RecordItemUI = NGUIUtils.FindUIObject<RecordItemUI>(this.gameObject,"RecordItemUI");
        }
        if(UISprite_Background == null)
        {
            UISprite_Background = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"Background");
        }
        if(UILabel_ResultTips == null)
        {
            UILabel_ResultTips = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"ResultTips");
        }
        if(UIWidget_MyFace == null)
        {
            // MyFace and HisFace are resolved as plain UIWidget rather than as a sprite or label.
            UIWidget_MyFace = NGUIUtils.FindUIObject<UIWidget>(this.gameObject,"MyFace");
        }
        if(UILabel_MyName == null)
        {
            UILabel_MyName = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"MyName");
        }
        if(UISprite_Sprite == null)
        {
            UISprite_Sprite = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"Sprite");
        }
        if(UITexture_MyFaceIcon == null)
        {
            // Requests the same component type the field is declared with, so the assignment needs
            // no cast.
            UITexture_MyFaceIcon = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"MyFaceIcon");
        }
        if(UIWidget_HisFace == null)
        {
            UIWidget_HisFace = NGUIUtils.FindUIObject<UIWidget>(this.gameObject,"HisFace");
        }
        if(UILabel_HisName == null)
        {
            UILabel_HisName = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"HisName");
        }
        if(UITexture_HisFaceIcon == null)
        {
            UITexture_HisFaceIcon = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"HisFaceIcon");
        }
    }
    #endregion
}
