/// <summary>
/// Monster states; IDLE is 0 and so the default value.
/// </summary>
public enum MONSTER_STATE
{
    IDLE      = 0                    ,
    MOVE      = 1                    ,
    ATTACK    = 2                    ,
    ASSAULT   = 3                    ,
    DEATH     = 4                    ,
}
