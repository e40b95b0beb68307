/// <summary>
/// Five kinds valued 0 to 4; Gold is the default.
/// </summary>
public enum TriggerType
    {
        Gold,
        Prop,
        Silver2Gold,
        MagicJumpGold,
        CircleSearchGold,
    }
