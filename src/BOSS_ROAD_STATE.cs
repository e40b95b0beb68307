/*
 * Boss road phases Start, Loop and End; None, at 0, is the default value.
 */
using ProtoBuf;


public enum BOSS_ROAD_STATE
{
    None = 0,
    Start = 1,
    Loop = 2,
    End = 3
}
