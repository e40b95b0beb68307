/*
 * Binds the widgets of an in-battle boss UI page: a grid of life bars, with a slider and a name
 * label for the player and for each of two pets. Init runs the base setup and then FillUIData.
 * FillUIData looks up each field that is still null by child name and component type through
 * NGUIUtils.FindUIObject.
 */
using UnityEngine;
using DataContract;
//<summary>
//新BossBoss战UI
//</summary>
public class NewBossInGameUIDetail : BasePageUI {
    public NewBossInGameUI NewBossInGameUI_NewBossInGameUI;
    public UIGrid UIGrid_LifeBarGrid;
    public UISlider UISlider_PlayerLifeBar;
    public UISprite UISprite_Background;
    public UISprite UISprite_Foreground;
    public UILabel UILabel_PlayerName;
    public UISlider UISlider_Pet1LifeBar;
    public UILabel UILabel_Pet1Name;
    public UISlider UISlider_Pet2LifeBar;
    public UILabel UILabel_Pet2Name;
    public override void Init() {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Each lookup depends only on the root gameObject and a fixed name, so reordering them changes
    /// nothing. A field left null is retried on the next call.
    /// </summary>
    public void FillUIData() {
        if(null == NewBossInGameUI_NewBossInGameUI) {
            NewBossInGameUI_NewBossInGameUI = NGUIUtils.FindUIObject<NewBossInGameUI>(gameObject,"NewBossInGameUI");
        }
        if(null == UIGrid_LifeBarGrid) {
            UIGrid_LifeBarGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject,"LifeBarGrid");
        }
        if(null == UISlider_PlayerLifeBar) {
            UISlider_PlayerLifeBar = NGUIUtils.FindUIObject<UISlider>(gameObject,"PlayerLifeBar");
        }
        // Background and Foreground are single fields, so each keeps only the one result
        // FindUIObject returns for its name.
        if(null == UISprite_Background) {
            UISprite_Background = NGUIUtils.FindUIObject<UISprite>(gameObject,"Background");
        }
        if(null == UISprite_Foreground) {
            UISprite_Foreground = NGUIUtils.FindUIObject<UISprite>(gameObject,"Foreground");
        }
        if(null == UILabel_PlayerName) {
            UILabel_PlayerName = NGUIUtils.FindUIObject<UILabel>(gameObject,"PlayerName");
        }
        if(null == UISlider_Pet1LifeBar) {
            UISlider_Pet1LifeBar = NGUIUtils.FindUIObject<UISlider>(gameObject,"Pet1LifeBar");
        }
        if(null == UILabel_Pet1Name) {
            UILabel_Pet1Name = NGUIUtils.FindUIObject<UILabel>(gameObject,"Pet1Name");
        }
        if(null == UISlider_Pet2LifeBar) {
            UISlider_Pet2LifeBar = NGUIUtils.FindUIObject<UISlider>(gameObject,"Pet2LifeBar");
        }
        if(null == UILabel_Pet2Name) {
            UILabel_Pet2Name = NGUIUtils.FindUIObject<UILabel>(gameObject,"Pet2Name");
        }
    }
}
