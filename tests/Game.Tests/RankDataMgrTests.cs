/*
 * Feeds hand-made rows into the shared RankDataMgr.s_Instance and checks the lists it keeps for
 * the rank pages. Season rows come back sorted by place, with unranked rows of rank 0 last.
 * Friends are ordered by top score, with the player's own best placed among them and ranks
 * renumbered from 1.
 */
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The order of the rankings the rank pages show.
    /// </summary>
    public class RankDataMgrTests
    {
        /// <summary>
        /// A row with the given place and score; its nick follows the rank, so rank 3 gives "p3".
        /// </summary>
        static RankData Row(int rank, int score)
        {
            RankData row = new RankData();
            row.rank = rank;
            row.score = score;
            row.nick = "p" + rank;
            return row;
        }

        [Fact]
        public void SeasonRankingIsKeptByPlaceWithUnrankedRowsLast()
        {
            // The rows go in shuffled. The range list arrives as 2 then 1 and must come back as 1
            // then 2. The season end is kept as an unsigned value.
            RankDataMgr.s_Instance.SetRankData(new List<RankData> { Row(3, 10), Row(0, 0), Row(1, 30), Row(2, 20) },
                Row(2, 20), new List<RankData> { Row(2, 20), Row(1, 30) }, 1600000000);

            Assert.Equal(new[] { 1, 2, 3, 0 }, RankDataMgr.s_Instance.NormalRankDataList.ConvertAll(r => r.rank).ToArray());
            Assert.Equal(new[] { 1, 2 }, RankDataMgr.s_Instance.MyRangeRankList.ConvertAll(r => r.rank).ToArray());
            Assert.Equal(2, RankDataMgr.s_Instance.MyRankData.rank);
            Assert.Equal(1600000000u, RankDataMgr.s_Instance.SeasonEndTime);
        }

        [Fact]
        public void FriendRankingPlacesThePlayerAmongFriendsByBestScore()
        {
            // A best of 500 falls between the friends' 100 and 900. The expected order is
            // therefore 900, then the player, then 100.
            GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore = 500;
            FriendData low = new FriendData();
            low.userId = "a";
            low.topScore = 100;
            FriendData high = new FriendData();
            high.userId = "b";
            high.topScore = 900;

            RankDataMgr.s_Instance.UpdateFriendRankData(new List<FriendData> { low, high });

            List<FriendRankData> list = RankDataMgr.s_Instance.FriendRankDataList;
            Assert.Equal("b", list[0].userId);
            Assert.Same(RankDataMgr.s_Instance.MyFriendRankData, list[1]);
            Assert.Equal("a", list[2].userId);
            Assert.Equal(new[] { 1, 2, 3 }, list.ConvertAll(r => r.rank).ToArray());
            Assert.Equal(500, RankDataMgr.s_Instance.MyFriendRankData.score);
        }
    }
}
