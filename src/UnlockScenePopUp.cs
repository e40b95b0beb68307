/*
 * Scene-unlock popup that closes itself two seconds after its open finishes, or on any tap. Each
 * close saves a guide flag and, outside the new-player guide, restarts the main-page popup order
 * through UIShowOrderManager.StartShow.
 */
using System;
using UnityEngine;

public class UnlockScenePopUp : BasePopUI
{
    public UnlockScenePopUp()
    {

    }

    public override void Init()
    {
        base.Init();
    }

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, delegate()
        {
            // Invoke schedules NormalClose by method name two seconds after the base open
            // completes.
            this.Invoke("NormalClose", 2);
        });
    }


    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        base.Close(bShowCloseAnimation, kOnCloseSuccess);

        // The flag is set and saved on every close, after the base close has started.
        GDM.getSaveAbleData<NewGuideSaveData>().m_bExcuteBuildAltarGuide = true;
        GDM.Save(SAVE_DATA_TYPE.NewGuideSaveData);
        if (!NewGuideSaveData.IsInNewGuild)
        {
            UIShowOrderManager.Instance.StartShow();
        }
    }

    void Update()
    {
    }

    public override void OnClickAnyWhere(GameObject go)
    {
        NormalClose();
    }
}
