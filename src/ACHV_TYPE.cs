/// <summary>
/// Lists achievement kinds with fixed values; the real kinds run 1 to 17 between the Min and MAX
/// sentinels. Per the member comments, Single_ kinds measure one run and Addive_ kinds a running
/// total.
/// </summary>
public enum ACHV_TYPE
{
    /// <summary>
    /// Sentinel below the first real kind. It is also the default value, so an unset field holds no
    /// real achievement.
    /// </summary>
    Min = 0,
    Single_Get_Score = 1,                   //单局游戏总得分.
    Addive_Get_Score = 2,                   //累计获得积分.
    Addive_Open_FreeBox = 3,                //打开免费宝箱次数.
    Addive_Open_SilverBox = 4,              //打开银宝箱次数.
    Addive_Open_GoldBox = 5,                //打开金宝箱次数.
    Addive_Open_Box = 6,                    //打开所有宝箱总数(不包含活动宝箱).
    Addive_Unlock_Scenes = 7,               //总计解锁场景数量.
    Single_Get_All_Sex_Character = 8,       //获得所有性别的角色.(只包含开箱子得到的人物)
    Addive_Own_Pet = 9,                     //拥有宠物总数.(不包含活动宠物)
    Single_Run_Without_Jump = 10,           //一局游戏内不碰触障碍物跑的距离.
    Addive_Get_Character_Num = 11,          //总计获得不同的角色数量.(转生后的角色不算)
    Single_Get_Two_Dark_Character = 12,     //同时拥有3个玛利亚雪莉
    Addive_Break_Obstacle_Num = 13,         //总计破坏障碍物数量. 破坏障碍物的个数
    Use_Magnet_Num = 14,                    //总计使用磁铁的次数.
    Use_MagicFly_Num = 15,                  //总计使用魔晶飞行的次数.
    Use_MagicEnergy_Num = 16,               //总计使用魔晶能量的个数.
    Use_MagicJump_Num = 17,                 //总计使用魔晶跳跃的个数.
    /// <summary>
    /// One past the last real kind, Use_MagicJump_Num (17), so MAX - 1 is the last valid
    /// achievement.
    /// </summary>
    MAX = 18,
}
