/*
 * Shows a searched player's avatar, nickname, preDistance value and location, and sends that
 * player a friend invite. The data comes from the static CurrentFriendData, which AddFriendUIPanel
 * assigns just before popping this dialog, so Open renders whatever was set last.
 */
using System;

public class AddFriendDialog : AddFriendDialogDetail
{
    /// <summary>
    /// Hand-off slot between the search flow and this dialog. When it is null, Open leaves the
    /// labels as they were and the Yes button does nothing.
    /// </summary>
    public static FriendData CurrentFriendData = null;

    #region Override

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask
                | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UISprite_CloseButton.gameObject, NormalClose);
        AddUIClickEvent(UIButtonScale_YesButton.gameObject, OnClickAddFriend);
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);

        if (CurrentFriendData != null)
        {
            // An empty or missing avatar URL uses the locally bundled "DefaultIcon" texture
            // instead of a web download.
            if (string.IsNullOrEmpty(CurrentFriendData.headImg))
            {
                WebTextureSet.SetImage(this.UITexture_Texture.gameObject).InitWithLocal("DefaultIcon");
            }
            else
            {
                WebTextureSet.SetImage(this.UITexture_Texture.gameObject).Init(CurrentFriendData.headImg);
            }
            this.UILabel_NickName.text = CurrentFriendData.nick;
            this.UILabel_LastDayMeterValue.text = CurrentFriendData.preDistance.ToString();
            this.UILabel_Location.text = CurrentFriendData.location;
        }
    }

    void OnClickClose(UnityEngine.GameObject go)
    {
        NormalClose();
    }

    void OnClickAddFriend(UnityEngine.GameObject go)
    {
        if (CurrentFriendData != null)
        {
            // The dismissal and the confirmation dialog run only from Invite's callback. The
            // tracking click below is logged as soon as the request is made.
            FriendSysNetwork.Instance.Invite(CurrentFriendData.userId, () =>
            {
                UIManager.UnPop(this, () =>
                {
                    DialogPage.Show(DialogState.Yes, "成功发送添加好友请求!", "提示", null, "确定", "取消", true);
                }, true);
            });
            DsTrack.Click(DlogSceneName.FriendOperation, DlogButtonName.AddFriendOnSearchDialog, string.Empty);
        }
    }

    public override void OnEscape()
    {
        base.OnEscape();
        NormalClose();
    }
    #endregion
}
