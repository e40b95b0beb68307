using System;

/// <summary>
/// One row of a ranking: the player's place, best score, name, character and score multiple.
/// Kept in LocalRankData, so it stays a plain serializable class.
/// </summary>
[Serializable]
public class RankData
{
    /// <summary>
    /// 1 is the top; 0 means not on the board.
    /// </summary>
    public int rank { get; set; }
    public int score { get; set; }
    public string nick { get; set; }
    /// <summary>
    /// Character id, which picks the head icon.
    /// </summary>
    public int role { get; set; }
    /// <summary>
    /// Score multiple shown beside the row.
    /// </summary>
    public int enlarge { get; set; }
}
