/// <summary>
/// League prize status of the player's rank entry (LeagueRewardStatus.status, a uint, so no value
/// is negative): 1 prize ready (ChampionStartMgr.GetPrize claims only then), 3 taken.
/// </summary>
public enum LeaguePrizeStatus
{
    LESS_THAN_SCORE_OBTAIN = 0,
    NO_ELIGIBLE_FOR_ACCEPT = 1,
    OBTAINED = 3,
    NOT_IN_A_PERIOD_OF_RECEIVING = 5,
    NOT_IN_A_PERIOD_OF_LEAGUE = 6,
    NONPOLYMERIC = 7,
}
