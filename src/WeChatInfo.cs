/*
 * Takes a WeChat user profile as JSON from the SDK and keeps it in memory and in saved game data.
 * It then sends the nickname and avatar to the server and grants a one-time bind reward. Init must
 * run first to hook SetWeChatInfoFromJson and BindSuccessDlog to the SDK success event. The server
 * reply arrives in OnSyncWechatData.
 */
using System;
using System.Collections;

using UnityEngine;


public class WeChatUserInfo
{
	public int      errcode   ;
	public string   errmsg    ;
	public string   openid    ;
	public string   nickname  ;
	public int      sex       ;
	public String   province  ;
	public string   city      ;
	public string   country   ;
	public string   headimgurl;
	public string[] privilege ;
	public string   unionid   ;
}

public class WeChatInfo : SingleTon<WeChatInfo>
{
    public WeChatUserInfo  weChatUserInfo    = new WeChatUserInfo()   ;
    private const  string  SyncWechat        = "game/updateSnsData"   ;
    private static Action<bool> vu           = null                   ;  
    
	public void Init()
	{
        // Removing each handler before adding it keeps it subscribed once, even if Init runs
        // again.
        SkyNetSDKController.WeChatGetUserInfoSuccessEvent -= SetWeChatInfoFromJson;
        SkyNetSDKController.WeChatGetUserInfoSuccessEvent += SetWeChatInfoFromJson;
        
        SkyNetSDKController.WeChatGetUserInfoSuccessEvent -= BindSuccessDlog;
        SkyNetSDKController.WeChatGetUserInfoSuccessEvent += BindSuccessDlog;
	}

	  public void BindSuccessDlog(string jsonData)
	  {
	      DsTrack.MyCustomEventFlow(DlogSceneName.PopUpBindingWechatSuccess.ToString(),
	          string.Empty, string.Empty);
	  }

    public void SetWeChatInfoFromJson(string jsonData)
	{
        if (string.IsNullOrEmpty(jsonData))
            return;

        // The in-memory info is replaced even when errcode is nonzero; only the save, the event
        // and the sync wait for success. A key missing from the JSON leaves its field at the
        // default, so a reply without errcode reads as 0.
        weChatUserInfo = JsonUtility.FromJson<WeChatUserInfo>(jsonData);
        if (weChatUserInfo.errcode == 0)
        {
            GDM.getSaveAbleData<GameData>().WeChatInfoJsonStr = jsonData;
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_WECHAT_INFO");
			
            SyncWechatData();
        }
    }

    private void SyncWechatData()
    {
        if (WeChatInfo.Instance.weChatUserInfo == null)
            return ;

        Hashtable hashTable = new Hashtable();
        hashTable.Add("nick", WeChatInfo.Instance.weChatUserInfo.nickname);
        hashTable.Add("headImg", WeChatInfo.Instance.weChatUserInfo.headimgurl);

        DatacontrollerMgr.ShareInstance.PostMessage(SyncWechat, OnSyncWechatData, hashTable, false, 12f);
    }

    private void OnSyncWechatData(Hashtable ht)
    {
        MessageBase @base = new MessageBase(ht);
        if (@base == null)
            return ;

        // A ret of "0" marks success, and the saved flag limits the 50-diamond reward to the first
        // successful sync.
        if (@base.ret.Equals("0") && !GDM.getSaveAbleData<GameData>().isSynedWeChart)
        {
            DialogPage.Show(DialogState.Yes, "奖励50钻石", "绑定成功",
             delegate(bool state)
             {
                 GDM     .getSaveAbleData<GameData>().DiamondNum += 50;
             }, "确定", "取消", false);
            // The flag is set and saved right after the dialog is shown, while the diamonds are
            // added only when the dialog callback runs.
            GDM  .getSaveAbleData<GameData>().isSynedWeChart = true;
            GDM  .getSaveAbleData<GameData>().Save           ();
			EventDispatcher.GameWorld.DispatchEvent("BIND_WECHAT_SUCCESS");
        }
    }
}
