/*
 * Popup for changing the player's nickname. Opening fills the input with the current name, and the
 * confirm button either rejects an empty entry, sends a rename request, or just closes when the
 * name is unchanged. The server reply shows a dialog for known error codes and then, if a message
 * callback is set, saves the returned nickname into GameData.
 */
using System;
using UnityEngine;

public class RenameDialog : BasePopUI
{
    [SerializeField]
    private UIInput mInput;

    private Action<string> mMsgCallBack;
    private Action mCloseCallBack;

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        // UpdateUI is passed instead of the caller's kOnOpenSuccess, so the input is refreshed
        // once the base open finishes.
        base.Open(bShowOpenAnimation, UpdateUI);
    }

    public void UpdateUI()
    {
        mInput.label.text = UserInfoManager.NickName;
    }

    public void OnClickSureBtn()
    {
        bool bIsRename = false;
        if (string.IsNullOrEmpty(mInput.label.text))
        {
            // The prompt's confirm handler resets the input to the current nickname, but the
            // dialog still closes below.
            DialogPage.Show(DialogState.Yes, "昵称不能为空，请重新输入", "提示", OnCommonDialogSure, "确定", "取消", false);
        }
        else if(!mInput.label.text.Equals(UserInfoManager.NickName))
        {
            bIsRename = true;
            UserInfoManager.Rename(mInput.label.text, OnNetBack);
        }
        // Closes on every path; the close callback fires only when no rename request was sent.
        NormalClose();
        if(mCloseCallBack != null && !bIsRename)
        {
            mCloseCallBack();
            mCloseCallBack = null;
        }
    }

    private void OnNetBack(int errorCode,string nickName)
    {
        switch (errorCode)
        {
            case 9999:
            DialogPage.Show(DialogState.Yes, "网络异常！", "提示", null, "确定", "取消", false);
            break;
            case 7002:
            DialogPage.Show(DialogState.Yes, "昵称格式错误，请重试", "提示", OnCommonDialogSure, "确定", "取消", false);
            break;
            case 7003:
            DialogPage.Show(DialogState.Yes, "您输入的昵称存在敏感字，请重试", "提示", OnCommonDialogSure, "确定", "取消", false);
                break;
        }

        if (mMsgCallBack != null)
        {
            //发消息更新名称
            mMsgCallBack(GDM.getSaveAbleData<GameData>().m_strLocalNickName);
            GDM.getSaveAbleData<GameData>().m_strLocalNickName = nickName;
            GDM.getSaveAbleData<GameData>().bIsRename = true;
            GDM.Save(SAVE_DATA_TYPE.GameData);
            mMsgCallBack = null;
        }
    }

    private void OnCommonDialogSure(bool b)
    {
        UpdateUI();
    }

    public override void OnEscape()
    {
        NormalClose();
    }
}
