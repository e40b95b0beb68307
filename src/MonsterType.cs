/*
 * Two monster kinds; SmallMonster is 0, the default.
 */
using ProtoBuf;


public enum MonsterType
{
    SmallMonster = 0,
    Boss = 1
}
