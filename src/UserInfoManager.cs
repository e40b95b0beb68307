using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The player's nickname: kept in GameData and changed on the server (game/updateSnsData).
/// </summary>
public class UserInfoManager
{
    const string UPDATE_NICK_URL = "game/updateSnsData";

    /// <summary>
    /// error code given to the callback when no answer came
    /// </summary>
    const int NET_ERROR = 9999;

    public static string NickName
    {
        get { return GDM.getSaveAbleData<GameData>().m_strLocalNickName; }
    }

    /// <summary>
    /// callBack gets the server's error code and the name it kept; on 0 the name is saved.
    /// </summary>
    public static void Rename(string nickName, Action<int, string> callBack)
    {
        Hashtable ht = new Hashtable();
        ht.Add("nick", nickName);
        DatacontrollerMgr.ShareInstance.PostMessage(UPDATE_NICK_URL, (ht2) =>
        {
            int errorCode = NET_ERROR;
            string newName = nickName;
            if (ht2 != null)
            {
                MessageBase msg = new MessageBase(ht2);
                errorCode = int.Parse(msg.error_code);
                if (errorCode == 0)
                {
                    if (msg.data != null && msg.data.ContainsKey("nick"))
                    {
                        newName = msg.data["nick"].ToString();
                    }
                    GDM.getSaveAbleData<GameData>().m_strLocalNickName = newName;
                    GDM.Save(SAVE_DATA_TYPE.GameData);
                }
            }
            if (callBack != null)
            {
                callBack(errorCode, newName);
            }
        }, ht, true);
    }
}
