/// <summary>
/// A player as the server describes it (friend search, nearby players).
/// </summary>
public class ServerUserData
{
    public string userId;
    public string nick;
    public string headImg;
    public int highScore;
    public int highWeekScore;
    public int role;
    public int pet;
    public int preDistance;
}
