/// <summary>
/// Shop and gift-pack kinds, numbered implicitly from DiamondShop = 0 to ScoreMultaGift20 = 32. No
/// member has an explicit value, so each number depends on position. Inserting or reordering a
/// member shifts every later value and changes what any stored or transmitted number means, so new
/// kinds belong at the end.
/// </summary>
public enum SHOP_TYPE       
{
	DiamondShop					                   ,
	GoldShop					                   ,
	GiftBagShop					                   ,
	RebornPrivilege			                       ,
	DoubleCoin					                   ,
	BigPreferentialGift			                   ,
	BigCharacterGift			                   ,
	BigPetGift					                   ,
	BigPropsGift                                   ,
	BigNoviceGift                                  ,
	/// <summary>
	/// DiamondMember is 10 here but 17 in PLAYER_ITEM_TYPE, so the two enums cannot be cast into
	/// each other.
	/// </summary>
	DiamondMember                                  ,
	GoldMember                                     ,
	SuperFunGift                                   ,
	SuperGift                                      ,
	CheapGift                                      ,
	ThankGift                                      ,
	LimitedGift                                    ,
	PlayerFreeGiftBag                              ,
	BigGoldGift                                    ,
	BigDiamondGift                                 ,
	FestivalGift                                   ,
	FirstChargeGift                                ,
	ClassicalGift                                  ,
	MiaoShaGift                                    ,
    FuLiGift                                       ,
	ChangWanGift                                   ,
	HaoHuaGift                                     ,
	ZhenHanGift                                    ,
	QuWeiGift                                      ,    // 趣味精选
    ChaoJiTeQuan                                   ,    // 超级特权
    YouHuiGift                                     ,    // 优惠专区
    QiangLiGift                                    ,    // 超值至尊
    /// <summary>
    /// The 20 in the name is part of the label, not the value; this member is 32.
    /// </summary>
    ScoreMultaGift20                               ,    // 积分20%buff
}
