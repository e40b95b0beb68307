/*
 * Binds the name label and face icon of one nearby-player list entry. After base setup, any null
 * field is filled by child name and component type through NGUIUtils.FindUIObject.
 */
using UnityEngine;
using DataContract;
public class NearbyPlayerItemUIDetail : BaseSubUI {
    public UIWidget UIWidget_NearbyPlayerItemUI;
    public NearbyPlayerItemUI NearbyPlayerItemUI_NearbyPlayerItemUI;
    public UILabel UILabel_Name;
    public UISprite UITexture_FaceIcon;
    public override void Init() {
        base.Init();
        FillUIData();
    }

    public override void FillUIData() {
        if(null == UIWidget_NearbyPlayerItemUI) {
            UIWidget_NearbyPlayerItemUI = NGUIUtils.FindUIObject<UIWidget>(gameObject,"NearbyPlayerItemUI");
        }
        if(null == NearbyPlayerItemUI_NearbyPlayerItemUI) {
            NearbyPlayerItemUI_NearbyPlayerItemUI = NGUIUtils.FindUIObject<NearbyPlayerItemUI>(gameObject,"NearbyPlayerItemUI");
        }
        if(null == UILabel_Name) {
            UILabel_Name = NGUIUtils.FindUIObject<UILabel>(gameObject,"Name");
        }
        // UITexture_FaceIcon holds a UISprite, so the lookup asks for a UISprite under FaceIcon to
        // match the field's declared type.
        if(null == UITexture_FaceIcon) {
            UITexture_FaceIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"FaceIcon");
        }
    }
}
