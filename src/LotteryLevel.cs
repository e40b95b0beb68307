/// <summary>
/// Lottery tiers 1 to 4; no member is 0, the default value.
/// </summary>
public enum LotteryLevel
{
    LowLevel        = 1,
    MiddleLevel     = 2,
    MiddleHighLevel = 3,
    HighLevel       = 4,
}
