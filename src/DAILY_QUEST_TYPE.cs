/// <summary>
/// Single_ types count within one run and Addive_ types accumulate across runs.
/// </summary>
public enum DAILY_QUEST_TYPE
{
    Min = 0,
    Single_Run_Distance = 1,                        //单局游戏内跑步的距离.
    Addive_Run_Distance = 2,                        //累计跑步的距离. 
    Single_Get_Bean = 3,                            //单局游戏内获得果冻的数量.
    Addive_Get_Bean = 4,                            //累计获得果冻的总量.
    Single_Kill_Boss = 5,                           //单局击败bossd的次数.
    Addive_Kill_Boss = 6,                           //累计击败boss的次数.
    Single_Get_Score = 7,                           //单局获得的积分.
    Addive_Get_Score = 8,                           //累计获得的积分.
    /// <summary>
    /// Comment: obstacles hit in one run.
    /// </summary>
    Single_Kick_Obstacle = 9,                       //单局击敌障碍物的个数
    Addive_Kick_Obstacle = 10,                      //累计击敌障碍物的个数
    Addive_Level_Up_Character = 11,                 //升级角色n次
    Addive_Level_Up_Pet = 12,                       //升级宠物n次
    /// <summary>
    /// Comment: letter blocks used in the shop n times.
    /// </summary>
    Addive_Consume_In_Shop = 13,                    //在商店中使用n次文字块.
    Addive_PK = 14,                                 //完成n次pk.
    Addive_PK_Win = 15,                             //赢得n次pk.
    Addive_Consume_in_Pk_Shop = 16,                 //在pk商店中使用了n次文字块.
    /// <summary>
    /// Comment: one successful revive in a run, which can still accumulate.
    /// </summary>
    Single_Revive_InGame = 17,                      //游戏内单次复活成功.(可累计)
    Addive_Revive = 18,                             //完成累计的复活
    Addive_Run_Time = 19,                           //跑步n秒.
    Addive_Pick_Prop = 20,                          //累计拾取n次道具.
    Single_Pick_Prop = 21,                          //单局拾取n次道具.
    Addive_Use_Prewar_Prop = 22,                    //使用了赛前道具n次.
    Addive_Buy_Prewar_Prop = 23,                    //购买了赛前道具n次.
    Addive_Buy_Dragon_Coin = 24,                    //购买了龙币x次.
    Addive_Get_Stamp = 25,                          //获得记号x个
    Addive_Finish_LimitActivity = 26,               //完成限时活动
    Addive_Get_New_CardPiece = 27,                  //获得新的卡牌碎片x个
    Addive_Draw_CardPiece = 28,                     //通过抽奖转盘抽出x个新的卡牌碎片.
    Addive_Collect_Letter = 29,                     //收集话费x次
    Addive_NewPlayerTask_TaskNum = 30,              //新手任务x天完成
    Addive_Pick_SilverBox = 31,                     //累计拾取x个银宝箱
    Addive_Open_SilverBox = 32,                     //累计开启x个银宝箱
    Addive_Open_FreeBox = 33,                       //累计开启x个免费宝箱
    Addive_Upgrade_Building = 34,                   //累计升级建筑物x次
    Addive_Unlock_Scenes = 35,                      //累计解锁场景x个
    Addive_Upgrade_Character = 36,                  //累计升级角色x次
    Addive_Own_Pet = 37,                            //累计拥有x个宠物
    Addive_Update_Pet = 38,                         //累计升级宠物x次
    Addive_Daily_Upgrade_Building = 39,             //每日升级建筑物x次
    COLLECT_LETTER_WORD = 29,                       //收集字母(每日任务的字母任务, CollectLetterSaveData 读 29)
    FIRST_RECHARGE = 41,
    WIN_TIMES = 42,
    /// <summary>
    /// Max takes the value 43, one past the last real type, and bounds loops over quest types.
    /// </summary>
    Max,
}
