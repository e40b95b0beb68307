/// <summary>
/// Resource paths for four model prefabs, kept as constants so each path is spelled once.
/// </summary>
public static class GlobalDefine
{
    public const string MODEL_PATH_EXCHANGE     = "Prefabs/Model/Exchange"      ;
    public const string MODEL_PATH_MYSTERYBOX   = "Prefabs/Model/MysteryBox"    ;
    public const string MODEL_PATH_GOLD         = "Prefabs/Model/Gold"          ;
    public const string MODEL_PATH_DIAMOND      = "Prefabs/Model/Diamond"       ;
}
