/*
 * Keeps references to the widgets of a PVP match view: both players' names, face icons and scores,
 * a time label and a progress slider. Any that are still unset are filled in during Init.
 * FillUIData overrides the base version. For each field that is null, it assigns an
 * NGUIUtils.FindUIObject result keyed by this game object and a child name, so links set in the
 * Inspector are left as they are.
 */
using UnityEngine;

[AddComponentMenu("UICode/SubUI-PvpUIDetail")]
public class PvpUIDetail : BaseSubUI
{
    #region member properties
    #endregion

    #region member variables

    public PvpUI PvpUI_PvpUI;
    /// <summary>
    /// Besides NGUI widgets, two game-side managers are resolved the same way, under the names
    /// EffectProcessMgrUI and InGameProp.
    /// </summary>
    public EffectProcessMgr EffectProcessMgr_EffectProcessMgrUI;
    public InGamePropMgr InGamePropMgr_InGameProp;
    public UIGrid UIGrid_Grid;
    public UIAnchor UIAnchor_AnchorBottom;
    public UILabel UILabel_MyName;
    public UITexture UITexture_MyFaceIcon;
    public UILabel UILabel_HisName;
    public UITexture UITexture_HisFaceIcon;
    public UILabel UILabel_Time;
    public UILabel UILabel_MyScore;
    public UILabel UILabel_HisScore;
    public UISlider UISlider_ProgressBar;

    #endregion
    
    #region init functions
    // Use this for initialization
    public override void Init () {
        // The base initialization runs first, and the lookups in FillUIData follow it.
        base.Init();
        FillUIData();
    }
    
    //填充Panel中的所有object
    public override void FillUIData()
    {
        if(PvpUI_PvpUI == null)
        {
            PvpUI_PvpUI = NGUIUtils.FindUIObject<PvpUI>(this.gameObject,"PvpUI");
        }
        if(EffectProcessMgr_EffectProcessMgrUI == null)
        {
            EffectProcessMgr_EffectProcessMgrUI = NGUIUtils.FindUIObject<EffectProcessMgr>(this.gameObject,"EffectProcessMgrUI");
        }
        if(InGamePropMgr_InGameProp == null)
        {
            InGamePropMgr_InGameProp = NGUIUtils.FindUIObject<InGamePropMgr>(this.gameObject,"InGameProp");
        }
        if(UIGrid_Grid == null)
        {
            UIGrid_Grid = NGUIUtils.FindUIObject<UIGrid>(this.gameObject,"Grid");
        }
        if(UIAnchor_AnchorBottom == null)
        {
            UIAnchor_AnchorBottom = NGUIUtils.FindUIObject<UIAnchor>(this.gameObject,"AnchorBottom");
        }
        if(UILabel_MyName == null)
        {
            UILabel_MyName = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"MyName");
        }
        if(UITexture_MyFaceIcon == null)
        {
            UITexture_MyFaceIcon = NGUIUtils.FindUIObject<UITexture>(this.gameObject,"MyFaceIcon");
        }
        if(UILabel_HisName == null)
        {
            UILabel_HisName = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"HisName");
        }
        if(UITexture_HisFaceIcon == null)
        {
            UITexture_HisFaceIcon = NGUIUtils.FindUIObject<UITexture>(this.gameObject,"HisFaceIcon");
        }
        if(UILabel_Time == null)
        {
            UILabel_Time = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"Time");
        }
        if(UILabel_MyScore == null)
        {
            UILabel_MyScore = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"MyScore");
        }
        if(UILabel_HisScore == null)
        {
            UILabel_HisScore = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"HisScore");
        }
        if(UISlider_ProgressBar == null)
        {
            // The order of the lookups does not affect the result, because each one passes only
            // this game object and a fixed name and reads no other field.
            UISlider_ProgressBar = NGUIUtils.FindUIObject<UISlider>(this.gameObject,"ProgressBar");
        }
    }
    #endregion
}
