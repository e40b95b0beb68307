/// <summary>
/// Reward state of a friend row (FriendData.status): no reward today, claimable, claimed.
/// </summary>
public enum FriendStatus
{
    WithoutPlayGame = 0,        //今日未玩游戏
    CanGetReward = 1,           //可领取奖励
    AlreadyGettedReward = 2,    //已领取
}
