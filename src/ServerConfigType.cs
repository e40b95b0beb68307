/// <summary>
/// Keys for server-side config entries, with explicit values from 0 to 21. No member has the value
/// 1 or 4, so the numbers are not contiguous and a loop from 0 to 21 meets undefined values. None =
/// 0 is the default.
/// </summary>
public enum ServerConfigType
{
    None                            = 0,
    PvpMatchInv                     = 2,
    PvpHeartbeatInv                 = 3,
    RevivePackage                   = 5,    
    PushGiftAtGameResut             = 6,
    ResourceVersion                 = 7,
    GiftBagPopUp                    = 8 ,
    SecondComfirm                   = 9 ,
    Character                       = 10,
    pet                             = 11,
    SignPushRate                    = 12,
    WebPage                         = 13,
    CustomService                   = 14,
    Share                           = 15,
    VivoPayment                     = 16,
    Social                          = 17,
    CTCCPayment                     = 18,
    GetNetIntervalTime              = 19,   //上报数据间隔时间
    LocalPush                       = 20,
    GameUpdate                      = 21,
}
