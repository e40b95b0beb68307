/*
 * Friend relation kinds; eFriend, at 0, is the default value.
 */
using ProtoBuf;


public enum FriendType
{
    eFriend = 0,
    eStranger = 1,
    eInvited = 2
}
