/// <summary>
/// Non-zero error_code values of the friend requests; 0 is success.
/// </summary>
public enum FRIEND_RETURN_ERROR_TYPE
{
    FriendIDNotExist = 1,       //好友ID不存在
    FriendsOverNum = 2,         //好友数量已达上限
    AlreadyInvited = 3,         //已经添加过该好友
    AlreadyFriends = 4,         //已经是您的好友了
    UploadLackParams = 5,       //上传缺少参数
    TargetFriendsOverNum = 6,   //目标用户好友数量已满
    NotInInviteList = 7,        //不在邀请列表中
    AlreadyGotTodayAward = 8,   //当日已获取过该好友奖励
    CanNotAddOwn = 9,           //不能添加自己为好友
    NotAlreadyFriends = 10,     //该用户不是你的好友
}
