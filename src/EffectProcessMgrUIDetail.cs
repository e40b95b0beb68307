/*
 * Links a manager component and the grid that holds its process items. After base.Init, FillUIData
 * looks up each still-null field by object name with NGUIUtils.FindUIObject and keeps references
 * that are already set.
 */
using UnityEngine;

public class EffectProcessMgrUIDetail : BaseSubUI 
{
    public EffectProcessMgr EffectProcessMgr_EffectProcessMgrUI;
    public UIGrid UIGrid_ProcessItemGrid;

    public override void Init ()
    {
        base.Init ();
        FillUIData ();
    }

    public override void FillUIData()
    {
        if (EffectProcessMgr_EffectProcessMgrUI == null)
        {
            EffectProcessMgr_EffectProcessMgrUI = NGUIUtils.FindUIObject<EffectProcessMgr>(gameObject,"EffectProcessMgrUI");
        }

        if (UIGrid_ProcessItemGrid == null)
        {
            UIGrid_ProcessItemGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject,"ProcessItemGrid");
        }
    }
}
