using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds the rankings the rank pages show. The season rankings come from the server (RankNetwork
/// hands them over through SetRankData and SetLastSeasonRankData) and are kept in LocalRankData, so
/// the last ones received show without a network; the friend ranking is built here from the friend
/// list. Every list is ordered by rank, 1 first, with unranked rows (rank 0) last.
/// </summary>
public class RankDataMgr
{
    private static RankDataMgr m_kInstance;

    public static RankDataMgr s_Instance
    {
        get
        {
            if (m_kInstance == null)
            {
                m_kInstance = new RankDataMgr();
            }
            return m_kInstance;
        }
    }

    private List<FriendRankData> m_kFriendRankDataList = new List<FriendRankData>();
    private FriendRankData m_kMyFriendRankData;

    private LocalRankData SaveData
    {
        get { return GDM.getSaveAbleData<LocalRankData>(); }
    }

    public List<RankData> NormalRankDataList
    {
        get { return SaveData.LocalRankList; }
    }

    public List<RankData> LastSeasonDataList
    {
        get { return SaveData.LocalLastSeasonRankList; }
    }

    /// <summary>
    /// The rows around the player's own place in this season's ranking.
    /// </summary>
    public List<RankData> MyRangeRankList
    {
        get { return SaveData.MyRangeRankList; }
    }

    public RankData MyRankData
    {
        get { return SaveData.MyLocalRankData; }
    }

    public RankData MyLastRankData
    {
        get { return SaveData.MyLocalLastRankData; }
    }

    public uint SeasonEndTime
    {
        get { return SaveData.m_uiSeasonEndTime; }
    }

    public List<FriendRankData> FriendRankDataList
    {
        get { return m_kFriendRankDataList; }
    }

    public FriendRankData MyFriendRankData
    {
        get { return m_kMyFriendRankData; }
    }

    /// <summary>
    /// Keeps this season's ranking, the player's own row, the rows around it and the season end,
    /// and saves them.
    /// </summary>
    public void SetRankData(List<RankData> kRankList, RankData kMyRankData, List<RankData> kMyRangeList, uint uiSeasonEndTime)
    {
        LocalRankData kSave = SaveData;
        kSave.LocalRankList = SortByRank(kRankList);
        kSave.MyLocalRankData = kMyRankData;
        kSave.MyRangeRankList = SortByRank(kMyRangeList);
        kSave.m_uiSeasonEndTime = uiSeasonEndTime;
        GDM.Save(SAVE_DATA_TYPE.LocalRankData);
    }

    /// <summary>
    /// Keeps last season's ranking and the player's row in it, and saves them.
    /// </summary>
    public void SetLastSeasonRankData(List<RankData> kRankList, RankData kMyLastRankData)
    {
        LocalRankData kSave = SaveData;
        kSave.LocalLastSeasonRankList = SortByRank(kRankList);
        kSave.MyLocalLastRankData = kMyLastRankData;
        GDM.Save(SAVE_DATA_TYPE.LocalRankData);
    }

    /// <summary>
    /// Ranks the friends and the player by best score, highest first; equal scores keep the friend
    /// list's order, the player after the friends. Places run 1, 2, 3... in that order.
    /// </summary>
    public void UpdateFriendRankData(List<FriendData> kFriendList)
    {
        List<FriendRankData> kRows = new List<FriendRankData>();
        if (kFriendList != null)
        {
            for (int i = 0; i < kFriendList.Count; i++)
            {
                FriendData kFriend = kFriendList[i];
                FriendRankData kRow = new FriendRankData();
                kRow.userId = kFriend.userId;
                kRow.nick = kFriend.nick;
                kRow.score = kFriend.topScore;
                kRow.role = kFriend.role;
                kRow.enlarge = 1;
                kRows.Add(kRow);
            }
        }

        m_kMyFriendRankData = new FriendRankData();
        m_kMyFriendRankData.userId = SkyNetSDKController.PlayerId;
        m_kMyFriendRankData.nick = UserInfoManager.NickName.ToString();
        m_kMyFriendRankData.score = GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore;
        m_kMyFriendRankData.role = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        m_kMyFriendRankData.enlarge = 1;
        kRows.Add(m_kMyFriendRankData);

        m_kFriendRankDataList = kRows.OrderByDescending(kRow => kRow.score).ToList();
        for (int i = 0; i < m_kFriendRankDataList.Count; i++)
        {
            m_kFriendRankDataList[i].rank = i + 1;
        }
    }

    /// <summary>
    /// A new list ordered by rank, 1 first, rows with rank 0 (not on the board) last; null gives an
    /// empty list.
    /// </summary>
    public static List<RankData> SortByRank(List<RankData> kRankList)
    {
        if (kRankList == null)
        {
            return new List<RankData>();
        }
        return kRankList.OrderBy(kRow => kRow.rank <= 0 ? int.MaxValue : kRow.rank).ToList();
    }
}
