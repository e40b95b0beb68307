using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The season ranking on the server: a finished run's score goes up (game/updateUserData), the
/// rankings come down (rank/getRankList) and are handed to RankDataMgr.
/// </summary>
public class RankNetwork
{
    const string UPLOAD_SCORE_URL = "game/updateUserData";
    const string RANK_LIST_URL = "rank/getRankList";

    public static readonly RankNetwork s_Instance = new RankNetwork();

    /// <summary>
    /// Sends the run's result; onUploaded runs once the server kept it.
    /// </summary>
    public void UploadRankScore(int score, Action onUploaded, int distance, int playTime, int gold, int redPocket, int sceneLevel)
    {
        if (string.IsNullOrEmpty(SkyNetSDKController.PlayerId))
        {
            Debug.LogError("you got no playerId , cannot upload rank score..");
            return;
        }
        Hashtable ht = new Hashtable();
        ht.Add("score", score);
        ht.Add("distance", distance);
        ht.Add("playTime", playTime);
        ht.Add("gold", gold);
        ht.Add("redPocket", redPocket);
        ht.Add("enlarge", sceneLevel);
        ht.Add("character", GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId);
        ht.Add("pet", GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId);
        DatacontrollerMgr.ShareInstance.PostMessage(UPLOAD_SCORE_URL, (ht2) =>
        {
            if (ht2 != null && ht2["error_code"].ToString() == "0" && onUploaded != null)
            {
                onUploaded();
            }
        }, ht, false);
    }

    /// <summary>
    /// Asks for count rows of ranking type from place start (0 is the top), with last season's
    /// when bLastSeason; callBack gets whether an answer came (false keeps the saved rankings).
    /// </summary>
    public void ReqRankList(int start, int count, int type, Action<bool> callBack, bool bShowWaiting, bool bLastSeason)
    {
        Hashtable ht = new Hashtable();
        ht.Add("start", start);
        ht.Add("count", count);
        ht.Add("type", type);
        ht.Add("lastSeason", bLastSeason ? 1 : 0);
        DatacontrollerMgr.ShareInstance.PostMessage(RANK_LIST_URL, (ht2) =>
        {
            bool haveNet = false;
            if (ht2 != null && ht2["error_code"].ToString() == "0")
            {
                haveNet = true;
                Hashtable data = (Hashtable)ht2["data"];
                if (ht2.ContainsKey("server_time"))
                {
                    ServerTime.Instance.checkServerTime(ht2["server_time"].ToString());
                }
                RankDataMgr.s_Instance.SetRankData(ReadRankList(data["rank"]), ReadRankData(data["myself"]),
                    ReadRankList(data["range"]), uint.Parse(data["seasonEnd"].ToString()));
                if (bLastSeason)
                {
                    RankDataMgr.s_Instance.SetLastSeasonRankData(ReadRankList(data["lastRank"]), ReadRankData(data["lastMyself"]));
                }
            }
            if (callBack != null)
            {
                callBack(haveNet);
            }
        }, ht, bShowWaiting);
    }

    static List<RankData> ReadRankList(object raw)
    {
        List<RankData> list = new List<RankData>();
        ArrayList rows = new JSONReader().GetArrayFromRawArrayWithType(raw as ArrayList, typeof(RankData));
        if (rows != null)
        {
            foreach (object row in rows)
            {
                list.Add((RankData)row);
            }
        }
        return list;
    }

    static RankData ReadRankData(object raw)
    {
        return new JSONReader().GetObjectFromHashtableWithType(raw as Hashtable, typeof(RankData)) as RankData;
    }
}
