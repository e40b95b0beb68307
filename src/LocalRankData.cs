/*
 * Serializable save record for local ranking: the season end time, current and last-season rank
 * lists, the player's own entries for both, and result and range lists, all created empty.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LocalRankData : SaveAble
{
    public uint m_uiSeasonEndTime;
    public List<RankData> LocalRankList = new List<RankData>();
    public List<RankData> LocalLastSeasonRankList = new List<RankData>();
    public RankData MyLocalRankData;
    public RankData MyLocalLastRankData;
    public List<RankData> ResultRankList = new List<RankData>();
    public List<RankData> MyRangeRankList = new List<RankData>();
}
