/*
 * Debug categories 0 to 7, with Default at 0 as the default value.
 */
using ProtoBuf;

public enum DebugType
{
    Default = 0,
    GameData = 1,
    Profile = 2,
    Resources = 3,
    ServiceData = 4,
    Thief = 5,
    Pet = 6,
    Character = 7
}
