/*
 * Reasons for a second confirmation prompt, numbered implicitly 0 to 3.
 */
using ProtoBuf;


public enum SecondConfirmType
{
    EBuyGift,
    ENotEnoughGoldOrDiamond,
    EOthers,
    EBuyRole,
}
