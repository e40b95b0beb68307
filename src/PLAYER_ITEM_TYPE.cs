/// <summary>
/// Item kinds a player can own or receive, from currencies to characters, pets, boxes and
/// memberships. Values are explicit and contiguous from 0 to 33, so each number names one kind.
/// Gold, at 0, is what a field of this type holds when unset.
/// </summary>
public enum PLAYER_ITEM_TYPE
{
	/// <summary>
	/// This numbering differs from CurrencyType, where Gold is 1 and Diamond is 2, so values of the
	/// two enums cannot be cast into each other directly.
	/// </summary>
	Gold                 = 0                   ,     //金币
	Diamond              = 1                   ,     //钻石
	Character            = 2                   ,     //人物
	Pet                  = 3                   ,     //宠物
	PreWarProp           = 4                   ,     //赛前道具
	RMB                  = 5                   ,     //人民币
	CardPiece            = 6                   ,     //卡牌碎片
	CardGroup            = 7                   ,     //卡牌组
	DragonCoin           = 8                   ,     //龙币
	Stamps               = 9                   ,     //印章
	Missile              = 10                  ,     //导弹
	CardItem             = 11                  ,     //一定几率抽出独立的卡牌
	ReviveGem            = 12                  ,     //复活钻石
    RebornPrivilege      = 13                  ,     //转生特权(一周)
	RebornPrivilege_30   = 14                  ,     //转生特权(永久)
   	DoubleCoin           = 15                  ,     //双倍金币(一周)
	DoubleCoin_30        = 16                  ,     //双倍金币(永久)
	DiamondMember        = 17                  ,     //钻石会员(永久)
	GoldMember           = 18                  ,     //金币会员(永久)
	Special              = 19                  ,     //金币&钻石皮肤
	PropUpgradeItem      = 20                  ,     //金币&钻石宠物升级材料
	Crystal              = 21                  ,     //水晶
	Box                  = 22                  ,     //宝箱 宝箱中的奖励由宝箱id分开读取
	CollectExchange      = 23                  ,     //话费
	Ticket               = 24                  ,     //幸运星全收礼盒中抽奖券
	UnLockScene          = 25                  ,     //解锁场景
    UnLockCharacter      = 26                  ,     //解锁角色
    SuperItemScoreMulti  = 27                  ,     //超级积分
    SuperItemGoldMulti   = 28                  ,     //超级金币
    UnLockPet            = 29                  ,     //解锁宠物
    CharacterMaxLevel    = 30                  ,     //角色满级
    PetMaxLevel          = 31                  ,     //宠物满级2
    SuperGoldMember      = 32                  ,     //超级黄金会员
    /// <summary>
    /// Joins DoubleCoin (15) and DoubleCoin_30 (16) as a coin multiplier kind.
    /// </summary>
    TripleCoin           = 33                  ,     //3倍
}
