/*
 * Resolves the sprite and label of a roll button during Init, after base initialization. Each one
 * is looked up by name only if no reference was already assigned.
 */
using UnityEngine;

[AddComponentMenu("UICode/SubUI-RollBtnDetail")]
public class RollBtnDetail : BaseSubUI
{
    #region member properties
    #endregion

    #region member variables

    public UISprite UISprite_RollBtn;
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
        if(UISprite_RollBtn == null)
        {
            // The sprite is requested under the name RollBtn itself.
            UISprite_RollBtn = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"RollBtn");
        }
        if(UILabel_Label == null)
        {
            UILabel_Label = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"Label");
        }
    }
    #endregion
}
