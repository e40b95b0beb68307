using System;

/// <summary>
/// A row of the friend ranking, built by RankDataMgr from the friend list and the player.
/// </summary>
[Serializable]
public class FriendRankData : RankData
{
    public string userId { get; set; }
}
