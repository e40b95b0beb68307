/*
 * Where a road skin applies: left, right or the whole road; the enum is marked Serializable.
 */
using System;

[Serializable]
public enum ROAD_SKIN_POSITION
{
    Left = 0,
    Right,
    Whole,
}
