/// <summary>
/// A nearby player as the phone SDK reports it: its player id and where it is.
/// </summary>
public class NearByUserData
{
    public long playerId;
    public NearByPosition mNearByPosition;

    public class NearByPosition
    {
        public string city;
        public string country;
    }
}
