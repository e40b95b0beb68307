/*
 * Why an exchange value changed: collected, received at login, or used. None = 0 is the default.
 */
using ProtoBuf;


public enum ExchangeUpdateSource
{
    None = 0,
    GameCollect = 1,
    LoginGet = 2,
    ExchangeUse = 3,
    RefreshUse = 4
}
