/// <summary>
/// Adds no members to FriendData; it is only a separate type name for invite entries.
/// </summary>
public class FriendInviteData : FriendData
{
}
