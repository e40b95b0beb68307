/// <summary>
/// Plain data record for a friend entry, with settable properties for identity, avatar, score,
/// role, pet, distances, status, location, reward count and an add time stored as a long.
/// </summary>
public class FriendData : IBaseDataObject
{
    public string userId { get; set; }                
    public string nick { get; set; }
    public string headImg { get; set; }               
    public int topScore { get; set; }         
    public int role { get; set; }
    public int pet { get; set; }
    public int curDistance { get; set; }      
    public int preDistance { get; set; }      
    public int status { get; set; }           
    public string location { get; set; }      
    public int rewardCount { get; set; }      
    public long addTime { get; set; }
}
