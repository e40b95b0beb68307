/*
 * Wraps the PvP server endpoints. Each public method posts to a relative path through
 * DatacontrollerMgr and passes a private callback. The callback checks the Hashtable reply, builds
 * a model and hands it to PVPManager. The info, room and match callbacks go through GetMsg, which
 * drops null replies, nonzero error codes and missing data. The style, shop, daily award, record
 * and heartbeat callbacks do their own checks. The model classes below copy known keys into string
 * fields, leave absent keys null and leave number parsing to PVPManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvpNet
{
    /// <summary>
    /// Paths relative to the PvP server base used by DatacontrollerMgr; each is paired with one
    /// request method below.
    /// </summary>
    const string LoadEnterBtnStyleURL = "game/readPvpStyleConfig";
    const string LoadMyPvpInfoURL = "game/userData";
    const string LoadPvpRoomInfoURL = "game/getPvpRoomConfig";
    const string MatchURL = "pvp/randUser";

    const string PvpRecord = "pvp/logList";

    const string PvpHeartbeat = "pvp/heart";

    const string PvpDailyAward = "pvp/updatePvpDayAward";

    const string pvpShopping = "pvp/pvpShopping";
    const string updateUserData = "game/updateUserData";
    /// <summary>
    /// Joins the saved product entries as key_value pairs separated by "|", with no trailing
    /// separator. For example, entries a→1 and b→2 give "a_1|b_2" in the dictionary's enumeration
    /// order. An empty dictionary gives an empty string.
    /// </summary>
    public string TransToProductIDStringFormList()
    {
        string saveString = string.Empty;

        if (GDM.getSaveAbleData<PvpSaveData>().m_productIDDic.Count > 0)
        {
            int counter = 0;
            foreach (KeyValuePair<string, string> kv in GDM.getSaveAbleData<PvpSaveData>().m_productIDDic)
            {
                saveString = saveString + kv.Key + "_" + kv.Value;
                if (counter < GDM.getSaveAbleData<PvpSaveData>().m_productIDDic.Count - 1)
                    saveString += "|";
                counter++;
            }
         

        }
        return saveString;
    }

    /// <summary>
    /// The cost comes from the local shop config. An id missing from the config sends a cost of 0
    /// and leaves the server to decide.
    /// </summary>
    public void PvpBuyInShop(int shopid)
    {
        int CostNum = 0;
        Cfg_PvpShopConfig vo = null;
        if (ConfigData.Instance.PvpShopConfigDic.TryGetValue(shopid,out vo))
        {
            CostNum = vo.Cost;
        }
        Hashtable ht = new Hashtable();
        ht.Add("decDragonCoin", CostNum);
        ht.Add("pvpShopId", shopid);
        DatacontrollerMgr.ShareInstance.PostMessage(pvpShopping, OnPvpBuyInShop, ht, false, 12);
    }
    /// <summary>
    /// On success, the coin balance is taken from the reply and saved, and PVPSHOP_BUY_SUCCESS is
    /// dispatched only if the returned shop id parses. Error code 7011 shows a dialog; other codes
    /// do nothing.
    /// </summary>
    void OnPvpBuyInShop(Hashtable ht)
    {
        MessageBase mbase = new MessageBase(ht);
        if (mbase.error_code == "0")
        {
            Hashtable dat = (Hashtable)ht["data"];
            int dragonCoin = 0;
            if (int.TryParse(dat["dragonCoin"].ToString(), out dragonCoin))
            {
                GDM.getSaveAbleData<PvpSaveData>().DragonCoin = dragonCoin;
            }
            GDM.Save(SAVE_DATA_TYPE.PvpSaveData);
            int pvpShopId = 0;
            if (int.TryParse(dat["pvpShopId"].ToString(), out pvpShopId))
            {
                EventDispatcher.GameWorld.DispatchEvent(MessageCommand.PVPSHOP_BUY_SUCCESS, pvpShopId);
            }
        }
        else if (mbase.error_code.Equals("7011"))
        {
            DialogPage.Show(DialogState.Yes, "龙鳞币不足", "提示");
        }
    }


    public void LoadEnterBtnStyle()
    {
        DatacontrollerMgr.ShareInstance.PostMessage(LoadEnterBtnStyleURL, OnLoadEnterBtnStyle, null, false, 12);
    }


    /// <summary>
    /// error_code is parsed as an int, so a numeric 0 and a string "0" both pass. The data value is
    /// forwarded as a string.
    /// </summary>
    void OnLoadEnterBtnStyle(Hashtable ht)
    {
        if (ht == null)
        {
            DebugController.LogError(DebugType.ServiceData, "PVP:got not response from server.");
            return;
        }
        int error_code = int.Parse(ht["error_code"].ToString());
        if (error_code != 0)
        {
            DebugController.LogError(DebugType.ServiceData, "Pvp got response from server with error_code : " + error_code);
            return;
        }

        string style = ht["data"].ToString();
        ISingleton<PVPManager>.Instance.OnLoadEnterBtnStyle(style);
    }

    public void LoadData()
    {
        LoadPvpInfo();
    }


    /// <summary>
    /// The two requests are independent, and their replies may arrive in either order;
    /// PVPManager.Syned turns true only after both have landed.
    /// </summary>
    void LoadPvpInfo()
    {
        DatacontrollerMgr.ShareInstance.PostMessage(LoadMyPvpInfoURL, OnLoadMyInfo, null, false, 12);
        DatacontrollerMgr.ShareInstance.PostMessage(LoadPvpRoomInfoURL, OnLoadRoomInfo, null, false, 12);
    }

    /// <summary>
    /// Refreshes only the player's info and leaves the room list alone.
    /// </summary>
    public void ReloadMyInfo()
    {

        DatacontrollerMgr.ShareInstance.PostMessage(LoadMyPvpInfoURL, OnLoadMyInfo, null, false, 12);
    }

    /// <summary>
    /// MyInfo is built from the data Hashtable, not the whole reply, and is passed to the static
    /// handler.
    /// </summary>
    void OnLoadMyInfo(Hashtable ht)
    {
        MessageBase msg = GetMsg(ht);
        if (msg == null)
        {
            return;
        }
        MyInfo myInfo = new MyInfo(msg.data);
        PVPManager.OnLoadMyPvpInfo(myInfo);
    }

    /// <summary>
    /// Replaces the whole room list on each successful reply.
    /// </summary>
    void OnLoadRoomInfo(Hashtable ht)
    {
        MessageBase msg = GetMsg(ht);
        if (msg == null)
        {
            return;
        }
        RoomInfo roomInfo = new RoomInfo(msg.data);
        ISingleton<PVPManager>.Instance.OnLoadPvpRoomInfo(roomInfo);
    }

    public void GetDailyAward()
    {
        DatacontrollerMgr.ShareInstance.PostMessage(PvpDailyAward, OnPvpDailyAward, null, false, 12);
    }

    /// <summary>
    /// A null response is rejected before the daily award model is built.
    /// </summary>
    void OnPvpDailyAward(Hashtable ht)
    {
        if (ht == null)
        {
            Debug.LogError("OnPvpDailyAward got not response from server.");
            return;
        }
        PvpDailyAward dailyAwardInfo = new PvpDailyAward(ht);
        if (dailyAwardInfo == null)
        {
            return;
        }
        ISingleton<PVPManager>.Instance.OnPvpDailyAward(dailyAwardInfo);
    }
    /// <summary>
    /// Each match request carries the current room id as "type", plus the selected character, pet
    /// and scene level.
    /// </summary>
    public void SendMatchHeartbeat()
    {
        int currCharId = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        int currentPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
        var ht = new Hashtable();
        ht.Add("type", PVPManager.CursorRoomId);
        ht.Add("character", currCharId);
        ht.Add("pet", currentPetId);
        ht.Add("enlarge", SceneUnlockSaveData.SceneLevel);
        DatacontrollerMgr.ShareInstance.PostMessage(MatchURL, OnMatchReturn, ht, false, 12);
    }

    /// <summary>
    /// Replies with an error code or no data are dropped, so PVPManager stays in Matching and
    /// retries on its own timer.
    /// </summary>
    void OnMatchReturn(Hashtable ht)
    {
        MessageBase msg = GetMsg(ht);
        if (msg == null)
        {
            return;
        }

        MatchInfo matchInfo = new MatchInfo(msg.data);
        ISingleton<PVPManager>.Instance.OnMatchHeartbeat(matchInfo);
    }


    public void LoadPvpRecord()
    {
        DatacontrollerMgr.ShareInstance.PostMessage(PvpRecord, OnLoadPvpRecord, null, true, 12);
    }

    /// <summary>
    /// Both a null reply and a nonzero error code are logged, and the record page opens only on
    /// "0".
    /// </summary>
    void OnLoadPvpRecord(Hashtable ht)
    {
        if (ht == null)
        {
            Debug.LogError("got not response from server.");
            return;
        }
        PvpRecord record = new PvpRecord(ht);
        if (record == null || record.error_code != "0")
        {
            Debug.LogError("got response from server with error_code : " + ht["error_code"].ToString());
            return;
        }
        ISingleton<PVPManager>.Instance.OnLoadPvpRecord(record);
    }

    /// <summary>
    /// The end flag is sent as 1 or 0; 1 goes out only from ToState(GameOver).
    /// </summary>
    public void SendHeartbeat(int score, bool isEnd)
    {

        var ht = new Hashtable();
        ht.Add("score", score);
        ht.Add("end", isEnd ? 1 : 0);
        DatacontrollerMgr.ShareInstance.PostMessage(PvpHeartbeat, OnHeartbeatReturn, ht, false, 12);
    }

    /// <summary>
    /// Only a null reply is filtered here; error codes go through so PVPManager can react to "401".
    /// </summary>
    void OnHeartbeatReturn(Hashtable ht)
    {
        if (ht == null)
        {
            Debug.LogError("OnHeartbeatReturn got not response from server.");
            return;
        }
        Heartbeat heartbeat = new Heartbeat(ht);

        ISingleton<PVPManager>.Instance.OnPvpHeartbeat(heartbeat);
    }


    /// <summary>
    /// Returns null for a missing reply, an error code other than "0" or a missing data entry,
    /// after logging which one it was. Callers treat null as "ignore this reply".
    /// </summary>
    MessageBase GetMsg(Hashtable ht)
    {
        if (ht == null)
        {
            DebugController.LogError(DebugType.ServiceData, ("PVP:got not response from server."));
            return null;
        }
        MessageBase msg = new MessageBase(ht);

        if (msg.error_code != "0")
        {
            DebugController.LogError(DebugType.ServiceData, "PVP : got response from server with error_code : " + ht["error_code"].ToString());
            return null;
        }
        if (msg.data == null)
        {
            DebugController.LogError(DebugType.ServiceData, "PVP :got response from server no data");
            return null;
        }
        return msg;
    }

}
/// <summary>
/// roomList stays null when the reply has no "roomList" key.
/// </summary>
public class RoomInfo
{
    public RoomList[] roomList;


    public RoomInfo(Hashtable ht)
    {
        if (ht.ContainsKey("roomList"))
        {
            ArrayList roomListArray = (ArrayList)(ht["roomList"]);
            roomList = new RoomList[roomListArray.Count];
            for (int i = 0; i < roomListArray.Count; i++)
            {
                roomList[i] = new RoomList((Hashtable)roomListArray[i]);
            }
        }

    }


    /// <summary>
    /// Every field is kept as the server's string form; PVPManager parses speedMulti, playTimes,
    /// timeLimit and cost when needed.
    /// </summary>
    public class RoomList
    {
        public string imgUrl;
        public string speedMulti;
        public string title;
        public string startTime;
        public string playTimes;
        public string endTime;
        public string timeLimit;
        public string roomName;
        public string exterReward;
        public string cost;
        public string reward;
        public string roomId;

        public RoomList(Hashtable ht)
        {
            if (ht.ContainsKey("imgUrl"))
            {
                imgUrl = ht["imgUrl"].ToString();
            }
            if (ht.ContainsKey("speedMulti"))
            {
                speedMulti = ht["speedMulti"].ToString();
            }
            if (ht.ContainsKey("title"))
            {
                title = ht["title"].ToString();
            }
            if (ht.ContainsKey("startTime"))
            {
                startTime = ht["startTime"].ToString();
            }
            if (ht.ContainsKey("playTimes"))
            {
                playTimes = ht["playTimes"].ToString();
            }
            if (ht.ContainsKey("endTime"))
            {
                endTime = ht["endTime"].ToString();
            }
            if (ht.ContainsKey("timeLimit"))
            {
                timeLimit = ht["timeLimit"].ToString();
            }
            if (ht.ContainsKey("roomName"))
            {
                roomName = ht["roomName"].ToString();
            }
            if (ht.ContainsKey("exterReward"))
            {
                exterReward = ht["exterReward"].ToString();
            }
            if (ht.ContainsKey("cost"))
            {
                cost = ht["cost"].ToString();
            }
            if (ht.ContainsKey("reward"))
            {
                reward = ht["reward"].ToString();
            }
            if (ht.ContainsKey("roomId"))
            {
                roomId = ht["roomId"].ToString();
            }
        }
    }
}
/// <summary>
/// Player profile from the server. PVPManager parses dragonCoin, point and the pvpData counters
/// into save data.
/// </summary>
public class MyInfo
{
    public string dragonCoin;
    public PvpData pvpData;
    public string grade;
    public string character;
    public string point;
    public string headImg;
    public string nick;




    public MyInfo(Hashtable ht)
    {
        if (ht.ContainsKey("dragonCoin"))
        {
            dragonCoin = ht["dragonCoin"].ToString();
        }
        if (ht.ContainsKey("pvpData"))
        {
            pvpData = new PvpData((Hashtable)ht["pvpData"]);
        }
        if (ht.ContainsKey("grade"))
        {
            grade = ht["grade"].ToString();
        }
        if (ht.ContainsKey("character"))
        {
            character = ht["character"].ToString();
        }
        if (ht.ContainsKey("point"))
        {
            point = ht["point"].ToString();
        }
        if (ht.ContainsKey("headImg"))
        {
            headImg = ht["headImg"].ToString();
        }
        if (ht.ContainsKey("nick"))
        {
            nick = ht["nick"].ToString();
        }

    }



    /// <summary>
    /// Nested statistics: PVPManager maps num to play count, win to wins, topScore to best score
    /// and weekScore to best weekly score.
    /// </summary>
    public class PvpData
    {
        public string dayAward;
        public string win;
        public string num;
        public string topScore;
        public string weekScore;

        public PvpData(Hashtable ht)
        {
            if (ht.ContainsKey("dayAward"))
            {
                dayAward = ht["dayAward"].ToString();
            }
            if (ht.ContainsKey("win"))
            {
                win = ht["win"].ToString();
            }
            if (ht.ContainsKey("num"))
            {
                num = ht["num"].ToString();
            }
            if (ht.ContainsKey("topScore"))
            {
                topScore = ht["topScore"].ToString();
            }
            if (ht.ContainsKey("weekScore"))
            {
                weekScore = ht["weekScore"].ToString();
            }

        }
    }
}
/// <summary>
/// Match reply. A present code means no opponent yet, and only online is read in that case.
/// </summary>
public class MatchInfo
{
    public string code;
    public string online;
    public string pet;
    public string character;
    public string type;
    public string userId;
    public string headImg;
    public string nick;
    public string dragonCoin;
    public string enlarge;

    public MatchInfo(Hashtable ht)
    {
        if (ht.ContainsKey("code"))
        {
            code = ht["code"].ToString();
        }
        if (ht.ContainsKey("online"))
        {
            online = ht["online"].ToString();
        }
        if (ht.ContainsKey("pet"))
        {
            pet = ht["pet"].ToString();
        }
        if (ht.ContainsKey("character"))
        {
            character = ht["character"].ToString();
        }
        if (ht.ContainsKey("type"))
        {
            type = ht["type"].ToString();
        }
        if (ht.ContainsKey("userId"))
        {
            userId = ht["userId"].ToString();
        }
        if (ht.ContainsKey("headImg"))
        {
            headImg = ht["headImg"].ToString();
        }
        if (ht.ContainsKey("nick"))
        {
            nick = ht["nick"].ToString();
        }
        if (ht.ContainsKey("dragonCoin"))
        {
            dragonCoin = ht["dragonCoin"].ToString();
        }
        if (ht.ContainsKey("enlarge"))
        {
            enlarge = ht["enlarge"].ToString();
        }


    }
}
/// <summary>
/// Heartbeat reply. error_code "401" ends the round, and data holds the opponent's score and end
/// flag.
/// </summary>
public class Heartbeat
{
    public string msg;
    public Data data;
    public string server_time;
    public string ret;
    public string error_code;

    public Heartbeat(Hashtable ht)
    {
        if (ht.ContainsKey("msg"))
        {
            msg = ht["msg"].ToString();
        }
        if (ht.ContainsKey("data"))
        {
            data = new Data((Hashtable)ht["data"]);
        }
        if (ht.ContainsKey("server_time"))
        {
            server_time = ht["server_time"].ToString();
        }
        if (ht.ContainsKey("ret"))
        {
            ret = ht["ret"].ToString();
        }
        if (ht.ContainsKey("error_code"))
        {
            error_code = ht["error_code"].ToString();
        }

    }



    /// <summary>
    /// end equal to "1" marks the opponent as finished, and hisScore becomes HisTrueScore.
    /// </summary>
    public class Data
    {
        public string dragonCoin;
        public string myScore;
        public string hisScore;
        public string end;



        public Data(Hashtable ht)
        {
            if (ht.ContainsKey("dragonCoin"))
            {
                dragonCoin = ht["dragonCoin"].ToString();
            }
            if (ht.ContainsKey("myScore"))
            {
                myScore = ht["myScore"].ToString();
            }
            if (ht.ContainsKey("hisScore"))
            {
                hisScore = ht["hisScore"].ToString();
            }
            if (ht.ContainsKey("end"))
            {
                end = ht["end"].ToString();
            }
        }
    }
}
/// <summary>
/// data stays null when the reply has no "data" key; otherwise it holds one entry per item in the
/// array.
/// </summary>
public class PvpRecord
{
    public string msg;
    public Data[] data;
    public string server_time;
    public string ret;
    public string error_code;

    public PvpRecord(Hashtable ht)
    {
        if (ht.ContainsKey("msg"))
        {
            msg = ht["msg"].ToString();
        }
        if (ht.ContainsKey("data"))
        {
            ArrayList array = (ArrayList)(ht["data"]);
            data = new Data[array.Count];
            for (int i = 0; i < array.Count; i++)
            {
                data[i] = new Data((Hashtable)array[i]);
            }
        }
        if (ht.ContainsKey("server_time"))
        {
            server_time = ht["server_time"].ToString();
        }
        if (ht.ContainsKey("ret"))
        {
            ret = ht["ret"].ToString();
        }
        if (ht.ContainsKey("error_code"))
        {
            error_code = ht["error_code"].ToString();
        }
    }


    public class Data
    {
        public string state;
        public string userId;
        public string headImg;
        public string nick;
        public string dragonCoin;
        public string character;

        public Data(Hashtable ht)
        {
            if (ht.ContainsKey("state"))
            {
                state = ht["state"].ToString();
            }
            if (ht.ContainsKey("userId"))
            {
                userId = ht["userId"].ToString();
            }
            if (ht.ContainsKey("headImg"))
            {
                headImg = ht["headImg"].ToString();
            }
            if (ht.ContainsKey("nick"))
            {
                nick = ht["nick"].ToString();
            }
            if (ht.ContainsKey("dragonCoin"))
            {
                dragonCoin = ht["dragonCoin"].ToString();
            }
            if (ht.ContainsKey("character"))
            {
                character = ht["character"].ToString();
            }
        }
    }
}
/// <summary>
/// Daily award reply; PVPManager uses data only when error_code is "0".
/// </summary>
public class PvpDailyAward
{
    public string msg;
    public Data data;
    public string server_time;
    public string ret;
    public string error_code;

    public PvpDailyAward(Hashtable ht)
    {
        if (ht.ContainsKey("msg"))
        {
            msg = ht["msg"].ToString();
        }
        if (ht.ContainsKey("data"))
        {
            data = new Data((Hashtable)ht["data"]);
        }
        if (ht.ContainsKey("server_time"))
        {
            server_time = ht["server_time"].ToString();
        }
        if (ht.ContainsKey("ret"))
        {
            ret = ht["ret"].ToString();
        }
        if (ht.ContainsKey("error_code"))
        {
            error_code = ht["error_code"].ToString();
        }


    }


    public class Data
    {
        public string dragonCoin;
        public string award;

        public Data(Hashtable ht)
        {
            if (ht.ContainsKey("dragonCoin"))
            {
                dragonCoin = ht["dragonCoin"].ToString();
            }
            if (ht.ContainsKey("award"))
            {
                award = ht["award"].ToString();
            }
        }
    }
}
