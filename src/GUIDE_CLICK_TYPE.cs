/*
 * Guide click kinds; MAX = 99 is a sentinel, not the next consecutive value.
 */
using ProtoBuf;


public enum GUIDE_CLICK_TYPE
{
    None = 0,
    Direction = 1,
    MAX = 99
}
