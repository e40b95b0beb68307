/// <summary>
/// Labels why a currency or item amount changed, with one reason per purchase, reward or
/// consumption path. Values are explicit and run without gaps from 0 to 60, so each number maps to
/// a single reason. UnKnow, at 0, is the default, so a flow logged without a reason reads as
/// unknown.
/// </summary>
public enum FlowReason
{
	UnKnow                                      =0  ,   //不明流向.
	BuyGoldWithNotEnough                        =1  ,   //钱不够
	BuyDiamondWithNotEnough                     =2  ,   //钻石不够
	BuyPreWarProp                               =3  ,   //赛前道具购买
	UsePreWarProp                               =4  ,   //使用赛前道具
	BuyCharacter                                =5  ,   //购买角色
	UpgradeCharacter                            =6  ,   //升级角色
	CardPieceLottery                            =7  ,   //卡牌碎片抽奖
	CollectPieceInGame                          =8  ,   //游戏中获取卡牌碎片
	RefreshTask                                 =9  ,   //刷新任务
	FinishTask                                  =10 ,   //完成任务
	CollectLetterActivityUnLockCharacter        =11 ,   //集字卡活动解锁角色
	CollectLetterActivitySkipCollect            =12 ,   //收集交换道具跳过收集
	GetBossAward                                =13 ,   //击败Boss奖励
	GetPrizeFromChampionship                    =14 ,   //冠军赛奖励
	FriendReward                                =15 ,   //好友系统奖励
	UpgradePet                                  =16 ,   //升级宠物
	BuyPet                                      =17 ,   //购买宠物
	BuyInShop                                   =18 ,   //商店购买
	OpenBox                                     =19 ,   //开启箱子（奖励）
	BuyMissile                                  =20 ,   //购买导弹
	EmailReceive                                =21 ,   //收取邮件
	CDKeyGainItem                               =22 ,   //CDKey领取
	RestoreBoughted                             =23,    //恢复购买
	Revive                                      =24 ,   //复活
	CollectGamingItem                           =25 ,   //游戏中收集
	GetFriendRunPrize                           =26 ,   //领取好友距离奖励
	BuyInPvpShop                                =27 ,   //pvp商店购买
	CharacterJueXing                            =28 ,   //角色觉醒
	UnLockCardPrize                             =29 ,   //卡牌解锁任意角色
    GetGoldInGame                               =30 ,   //游戏内获得金币
    GetDiamondInGame                            =31 ,   //游戏内获得钻石
    BuyRevivePackage                            =32 ,   //购买复活礼包
    OneKeyCollectAllCard                        =33 ,   //一键收集所有卡牌
    OneKeyUpgradePet                            =34 ,   //一键升级宠物皮肤
    BuyInGameResultPush                         =35 ,   //游戏结算推荐购买
    OneKeyUpgradeCharacter                      =36 ,   //一键升级角色
    SignIn                                      =37 ,   //签到
    ChengHao                                    =38 ,   //称号
    GetRewardFromGoldMember                     =39 ,   //黄金会员奖励
    GetRewardFromDiamondMember                  =40 ,   //钻石会员奖励

    /// <summary>
    /// Box purchases are split by tier, silver here and golden at 46, while OpenBox (19) covers
    /// what opening a box yields.
    /// </summary>
    BuySilverBox                                = 41,
    /// <summary>
    /// Skipping a silver box has its own reason, kept apart from buying one (41).
    /// </summary>
    SkipSilverBox                               = 42,
    UpgradeBuilding                             = 43,
    CollectExchange                             = 44,
    LuckyStar                                   = 45,
    BuyGoldenBox                                = 46,
    UnLockNewScene                              = 47,

    //新手战区任务
    GetNewPlayerTaskReward                      = 48,
    GetAchievementReward                        = 49,

    DrawLottery                                 = 50,

    BuyTicket                                   = 51,

    /// <summary>
    /// Lottery flow for taking every award at once, distinct from a single DrawLottery (50).
    /// </summary>
    LotteryBringAllAward                        = 52,

    SharePage                                   = 53,

    NoticePurchase                              = 54,

    FlashSale                                   = 55,

    LEAGUE_PRIZE                                = 56,

    /// <summary>
    /// Week-card and month-card rewards are separate reasons (57 and 58), so the two card rewards
    /// stay distinguishable.
    /// </summary>
    WeekCardReward                              = 57,

    MonthCardReward                             = 58,

    /// <summary>
    /// BuyByM and BuyByCoin close the list at 59 and 60. A new reason should take 61, so existing
    /// numbers keep their meaning.
    /// </summary>
    BuyByM                                      = 59,

    BuyByCoin                                   = 60,
}
