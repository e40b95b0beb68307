/// <summary>
/// Names the screen or trigger from which a purchase flow starts. Every member has an explicit,
/// distinct value from 0 to 27, so a number cast back to this enum gives exactly one member. None,
/// at 0, is what an unset field of this type holds.
/// </summary>
public enum COMMERCIAL_BUY_SCENE
{

	None                                      = 0                  ,   //无任何界面
	Shop                                      = 1                  ,   //商店界面
	Character_Page_BuyCharacter               = 2                  ,   //角色界面购买人物
	/// <summary>
	/// Character-page purchase point for a character already at its top level; Pet_Page_MaxLevel
	/// (22) is the pet-page counterpart.
	/// </summary>
	Character_Page_MaxLevel                   = 3                  ,
	UpgradeCharacter_Not_Enough               = 4                  ,
    Revive_Not_Enough                         = 5                  ,
	BuyBox                                    = 6                  ,
	SkipSilverBox                             = 7                  ,
    UpgradeBuilding                           = 8                  ,
    UnLockedMainPage                          = 9                  ,
    ShopBanner_Push                           = 10                 ,   //商店界面banner推送
    PagePush                                  = 11                 ,   //页面推送
    DrawLottery                               = 12                 ,   //游戏内抽奖
    GameResult_Gift_Push                      = 13                 ,   //游戏结算推送
    PackageAPush                              = 14                 ,   //超级豪华礼包
    PackageBPush                              = 15                 ,   //至尊豪华礼包
    PackageCPush                              = 16                 ,   //A、B、C包一天任意时间点购买
    UpgradePetSkill                           = 17                 ,   //宠物技能升级
	Skip_Letter_Not_Enough 				      = 18 				   ,   //兑换话费点击跳过不足
	Collect_Letter_Activity 			      = 19 				   ,   // 收集卡片活动
	Pet_Page_Buy_Character                    = 20                 ,   // 宠物页面购买角色(去宠物页面购买宝箱)
	Pet_Page_Buy_Pet                          = 21                 ,   //宠物页面购买宠物(去宠物页面购买宝箱)
	Pet_Page_MaxLevel                         = 22                 ,
	/// <summary>
	/// Pet counterpart of UpgradeCharacter_Not_Enough (4).
	/// </summary>
	UpGradePet_Not_Enough                     = 23                 ,
    /// <summary>
    /// Purchase point inside the PvP shop, separate from the general Shop (1).
    /// </summary>
    Pvp_Shop                                  = 24                 ,
    Result_Double_Gold                        = 25                 ,   // 结算双倍金币
    Gold_Not_Enough                           = 26                 ,   // 金币不足
    Diamond_not_Enough                        = 27                 ,   //钻石不足
}
