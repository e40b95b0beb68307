/*
 * Holds the inspector references for the PVP opponent panel; Editor_SynInspector fills each of
 * them, plus mCamera, by looking up a fixed child path under this transform.
 */
using UnityEngine;

/// <summary>
/// 基于pvp特定ingameui的组件栏目
/// </summary>
public abstract class PVPInGameUIDetail : NewBaseUI, SynInspInterface
{
    //podbot角色骨骼节点
    public Transform m_ui_podbot_roleBone;
    //podbot宠物骨骼节点
    public Transform m_ui_podbot_petBone;
    //podbot名字
    public UILabel m_ui_podbot_name;
    //podbot积分
    public UILabel m_ui_podbot_Num;
    //podbot头像
    public UITexture m_ui_podbot_icon;
    //计时
    public UILabel m_ui_timer;

    public void Editor_SynInspector()
    {
        // Renaming or moving a child in the hierarchy means updating its matching path here.
        DrarolixTools.FindObject<Camera>(transform, "!Anchor-TopR/HisMode/!Camera", ref mCamera);
        DrarolixTools.FindObject<Transform>(transform, "!Anchor-TopR/HisMode/CharacterPos", ref m_ui_podbot_roleBone);
        DrarolixTools.FindObject<Transform>(transform, "!Anchor-TopR/HisMode/PetPos", ref m_ui_podbot_petBone);
        DrarolixTools.FindObject<UILabel>(transform, "!Anchor-TopR/Info/Name", ref m_ui_podbot_name);
        DrarolixTools.FindObject<UILabel>(transform, "!Anchor-TopR/Info/Num", ref m_ui_podbot_Num);
        DrarolixTools.FindObject<UITexture>(transform, "!Anchor-TopR/Info/Icon", ref m_ui_podbot_icon);
        DrarolixTools.FindObject<UILabel>(transform, "!Anchor-Top/Timer", ref m_ui_timer);
    }
}
