/// <summary>
/// League phases in order, from before the activity to its end; NONE is 0.
/// </summary>
public enum LEAGUE_STATE
{
    NONE = 0,
    PRE_ACTIVITY = 1,
    ACTIVITI_ING = 2,
    PRIZE_ING = 3,
    ACTIVITY_END = 4,
}
