/*
 * Road skins, MoonTown at 0 and RoyalCity at 1, marked Serializable.
 */
using System;

[Serializable]
public enum Road_Skin_Type
{
    MoonTown = 0,    
    RoyalCity,
}
