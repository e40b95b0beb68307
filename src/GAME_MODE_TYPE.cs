/*
 * Game modes with explicit values 0 to 11; None = 0 is the default value.
 */
using ProtoBuf;


public enum GAME_MODE_TYPE
{
    None = 0,
    Running = 1,
    Death = 2,
    PreGame = 3,
    Revive = 4,
    MagicFly = 5,
    Boss = 6,
    GamePauseMode = 7,
    MainPaging = 8,
    SpringJump = 9,
    BossMode = 10,
    MonsterMode = 11
}
