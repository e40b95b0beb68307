/*
 * Full-screen UI pages, each mapped by a Description attribute to a prefab path under Prefabs/UI.
 * Values are implicit, MainPage 0 through GemDispPage 20, so inserting a member renumbers every
 * later one.
 */
using System.ComponentModel;

public enum UIPage
	{
		[Description("Prefabs/UI/MainPage/MainPage")]
		MainPage,
		[Description("Prefabs/UI/Revive/ReviveUI")]
		ReviveUI,

		[Description("Prefabs/UI/Revive/RevivePackageUI")]
		RevivePackageUI,

		/// <summary>
		/// Member name and prefab differ (PetPage loads NewPetPage), so paths come only from the
		/// attribute.
		/// </summary>
		[Description("Prefabs/UI/Pet/NewPetPage")]
		PetPage,

		[Description("Prefabs/UI/Pvp/PvpPage")]
		PvpPage,
		[Description("Prefabs/UI/Pvp/PvpShopPage")]
		PvpShopPage,
		[Description("Prefabs/UI/Pvp/PointShopPage")]
		PointShopPage,
		[Description("Prefabs/UI/Friend/FriendUI")]
		Friend,
		[Description("Prefabs/UI/Pvp/PvpResultPage")]
		PvpResultPage,
        [Description("Prefabs/UI/Shop/NewShopPage")]
        ShopPage,
        [Description("Prefabs/UI/InGameUI/InGameUIMgrPage")]
        InGameUIMgr,
        [Description("Prefabs/UI/Box/BoxUIPage")]
        BoxUIPage,
		[Description("Prefabs/UI/GameResult/NewGameResultUI")]
		GameResultUI,
		[Description("Prefabs/UI/LuckDraw/LuckDrawPage")]
		LuckDrawPage,
		[Description("Prefabs/UI/Character/CharacterPage")]
		NewCharacterPage,
		[Description("Prefabs/UI/Box/MysteryBoxPage")]
		MysteryBoxPage,
		[Description("Prefabs/UI/UpgradeBuildingPage/UpgradeBuildingPage")]
		UpgradeBuildingPage,
		[Description("Prefabs/UI/Lottery/LotteryPage")]
		LotteryPage,
		[Description("Prefabs/UI/Cartoon/CartoonPage")]
		CartoonPage,
		/// <summary>
		/// CoinDispPage and GemDispPage carry no Description, so a path lookup for them finds no
		/// attribute.
		/// </summary>
		CoinDispPage,//金币显示弹窗
		GemDispPage,//钻石显示弹窗
	}
