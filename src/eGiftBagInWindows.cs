/// <summary>
/// Seven locations valued 0 to 6; OverGift is the default.
/// </summary>
public enum eGiftBagInWindows
	{
		OverGift,
		ShopGift,
		MainPagePackageA,
		MainPagePackageB,
		MainPagePackageC,
		RankPage,
		SupermarketPage
	}
