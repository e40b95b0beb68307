/// <summary>
/// Pet states in order: idle, take-off, then flying.
/// </summary>
public enum NEW_GAME_PET_STATE
{
    Idle            = 0,
    Idle2Fly        = 1,
    Flying          = 2,
}
