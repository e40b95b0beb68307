/// <summary>
/// Membership index of MemberManager: 0 the diamond membership, 1 the gold one.
/// </summary>
public enum MemberType
{
    Diamond = 0,
    Gold = 1,
}
