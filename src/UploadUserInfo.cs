/*
 * Popup form that collects a name, phone and address. Opening fills the labels from values saved
 * in GameData. The upload button checks for a player ID and a filled-in name and address, posts
 * the three texts to "user/setUserInfo", and the reply handler shows a message for each error
 * code. On success it closes and saves the texts back to GameData for the next opening.
 */
using System;
using UnityEngine;
using System.Collections;

public class UploadUserInfo : BasePopUI
{
    public GameObject closeBtn;
    public GameObject uploadBtn;
    public UILabel name;
    public UILabel phone;
    public UILabel address;

    public GameObject[] moods;

    string userMessageUploadUrl = "user/setUserInfo";

    public override void Init()
    {
        base.Init();
        // Handlers are added with +=, so each Init call attaches another copy.
        UIEventListener.Get(closeBtn).onClick += CloseUserMessageUI;
        UIEventListener.Get(uploadBtn).onClick += UploadUserMessage;
    }

    /// <summary>
    /// 用户数据上传
    /// </summary>
    private void UploadUserMessage(GameObject go)
    {
        string userId = SkyNetSDKController.PlayerId;
        // Without a player ID the request is not sent.
        if (string.IsNullOrEmpty(userId))
        {
            string content = "网络异常，请重进游戏再试";
            DialogPage.Show(DialogState.Yes, content);
            return;
        }

        // Only name and address are checked; phone is sent as typed, even empty.
        if (!IsValidName(name.text))
        {
            DialogPage.Show(DialogState.Yes, "请输入你的名字！");
            return;
        }
        if (!IsValidAddress(address.text))
        {
            DialogPage.Show(DialogState.Yes, "请输入你的地址！");
            return;
        }

        Hashtable obj = new Hashtable();
        obj.Add("name", name.text);
        obj.Add("phone", phone.text);
        obj.Add("address", address.text);

        // The server reply, or null on failure, arrives in DelegateUserMessageData.
        DatacontrollerMgr.ShareInstance.PostMessage(userMessageUploadUrl, DelegateUserMessageData, obj, true);
    }

    /// <summary>
    /// 代理返回
    /// </summary>
    private void DelegateUserMessageData(Hashtable ht)
    {
        if (ht == null)
        {
            DialogPage.Show(DialogState.Yes, "网络异常，请稍后重试！");
            return;
        }
        // Expects "error_code" to be present and numeric.
        int errorcode = int.Parse(ht["error_code"].ToString());
        if (errorcode == 0)
        {
            DialogPage.Show(DialogState.Yes, "用户数据上传成功！");
            CloseUserMessageUI(null);
            // Saving these lets the next Open pre-fill the form.
            GDM.getSaveAbleData<GameData>().m_strMailName = name.text;
            GDM.getSaveAbleData<GameData>().m_strMailPhone = phone.text;
            GDM.getSaveAbleData<GameData>().m_strMailAdress = address.text;
            GDM.Save(SAVE_DATA_TYPE.GameData);
        }
        else if (errorcode == 10000)
        {
            DialogPage.Show(DialogState.Yes, "数据无效,请重新上传！");
        }
        else if (errorcode == 11006)
        {
            DialogPage.Show(DialogState.Yes, "输入包含敏感字,请重新输入！");
        }
        else
        {
            DialogPage.Show(DialogState.Yes, "上传失败，请稍后重试！");
        }
    }

    /// <summary>
    /// 关闭用户数据UI
    /// </summary>
    public void CloseUserMessageUI(GameObject go)
    {
        NormalClose();
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);

        // Only non-empty saved values replace the labels, so otherwise the label keeps whatever
        // text it already shows.
        if (!string.IsNullOrEmpty(GDM.getSaveAbleData<GameData>().m_strMailName))
        {
            name.text = GDM.getSaveAbleData<GameData>().m_strMailName;
        }
        if (!string.IsNullOrEmpty(GDM.getSaveAbleData<GameData>().m_strMailPhone))
        {
            phone.text = GDM.getSaveAbleData<GameData>().m_strMailPhone;
        }
        if (!string.IsNullOrEmpty(GDM.getSaveAbleData<GameData>().m_strMailAdress))
        {
            address.text = GDM.getSaveAbleData<GameData>().m_strMailAdress;
        }
    }

    bool IsValidName(string stringName)
    {
        bool bIsValid = true;
        // Text still holding the placeholder prompt counts as not filled in, as does an empty
        // string.
        if (stringName.Length <= 0 || stringName.Contains("点击输入你的名字"))
        {
            bIsValid = false;
        }
        return bIsValid;
    }

    bool IsValidAddress(string stringAddress)
    {
        bool bIsValid = true;
        if (stringAddress.Length <= 0 || stringAddress.Contains("点击输入你的地址"))
        {
            bIsValid = false;
        }
        return bIsValid;
    }

    public override void OnEscape()
    {
        NormalClose();
    }
}
