/*
 * Shows a version-update prompt with a box collider and black mask, filling its labels from
 * AndroidVersionManager's tips and newest version and from SkyNet's current version. Yes starts
 * the update through SkyNet and then closes, while No only closes.
 */
using System;
using UnityEngine;

public class GameUpdatePopUp : GameUpdatePopUpDetail
{
    public override int BaseUISettingState
    {
        get
        {
            return (BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask);
        }
    }
    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UIEventListener_YesButton.gameObject, OnClickYesButton);
        AddUIClickEvent(UIEventListener_NoButton.gameObject, OnClickNoButton);
    }
    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        // Tip text may hold literal backslash-n pairs, so "a\nb" as typed is shown as two lines.
        UILabel_Content.text = SingletonOnAwake<AndroidVersionManager>.Instance.VersionTips.Replace("\\n", "\n");
        UILabel_CurrentVersion.text = string.Format("当前版本：{0}", SkyNet.getVersion());
        UILabel_NewVersion.text = string.Format("最新版本：{0}", SingletonOnAwake<AndroidVersionManager>.Instance.NewVersion);
    }

    protected override void NormalClose()
    {
        // The order type change is handed to UnPop as its callback rather than run directly here.
        UIManager.UnPop(this, delegate()
        {
            UIShowOrderManager.Instance.SetOrderType(UIOrderType.VersionUpdate);
        }, true);
    }
	
    public override void OnEscape()
    {
        base.OnEscape();
    }
    private void OnClickYesButton(GameObject go)
    {
        SkyNet.GoToUpdateGame();
        NormalClose();
    }
	private void OnClickNoButton(GameObject go)
	{
        NormalClose();
	}
}
