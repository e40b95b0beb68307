/// <summary>
/// The "type" field of a friend/makeFriend request.
/// </summary>
public enum FRIEND_OPERATION_TYPE
{
    Invite = 1,
    Agree = 2,
    Delete = 3,
    Clear = 4,
}
