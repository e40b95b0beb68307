/*
 * Pop-up dialogs, each mapped by a Description attribute to a prefab path under Prefabs/UI; every
 * member has one. Values are implicit, LuckyStarPopUp 0 through UnlockScenePopUp 32, so inserting
 * a member mid-list renumbers all later ones and any numbers stored elsewhere.
 */
using System.ComponentModel;

public enum UIPop
	{
		[Description("Prefabs/UI/LuckyStar/LuckyStarPopUp")]
		LuckyStarPopUp,

		[Description("Prefabs/UI/CollectExchange/CollectExchangePopUp")]
		CollectExchangePopUp,

		[Description("Prefabs/UI/CollectExchange/CollectExchangeInputDialogPopUp")]
		CollectExchangeInputDialogPopUp,

		[Description("Prefabs/UI/CollectExchange/CollectExchangeRecordPopUp")]
		CollectExchangeRecordPopUp,
		/// <summary>
		/// Name and path differ here (AddItemTestPage), as they do for GiftBagPage, RankUI,
		/// ActivityPage and AchvPopUp, so paths must be taken from the attribute rather than built
		/// from member names.
		/// </summary>
		[Description("Prefabs/UI/AddItemTestPage")]
		AddItemPopUp,
		[Description("Prefabs/UI/DialogPage/InputDialogPage")]
		InputDialogPage,
        [Description("Prefabs/UI/GiftBagPage/NewGiftBagPopUp")]
        GiftBagPage,
		[Description("Prefabs/UI/Setting/Setting")]
		Setting,
		[Description("Prefabs/UI/Sign/SignPopUp")]
		SignPopUp,
		/// <summary>
		/// Despite the Page suffix these belong to UIPop, so which enum a screen is in cannot be
		/// read from its name.
		/// </summary>
		[Description("Prefabs/UI/Pvp/PvpMatchPage")]
		PvpMatchPage,
		[Description("Prefabs/UI/Pvp/PvpRecordPage")]
		PvpRecordPage,
		[Description("Prefabs/UI/Friend/AddFriendDialog")]
		AddFriendDialog,
		[Description("Prefabs/UI/DialogPage/DialogPage")]
		DialogPage,
		[Description("Prefabs/UI/GainItemDialog/GainItemDialog")]
		GainItemDialog,
        [Description("Prefabs/UI/Rank/NewRankPopUp")]
        RankUI,
        [Description("Prefabs/UI/Wait/WaitingPage")]
        WaitingPage,
		[Description("Prefabs/UI/Activity/NewDailyQuest")]
		ActivityPage,
		[Description("Prefabs/UI/WebpagePopUp/WebpagePopUp")]
		WebpagePopUp,
		[Description("Prefabs/UI/NewPlayerTask/NewPlayerTaskPopUp")]
		NewPlayerTaskPopUp,
		[Description("Prefabs/UI/Achievement/AchievementPopUp")]
		AchvPopUp,
		[Description("Prefabs/UI/MorrowSign/MorrowPop")]
		MorrowPop,
		[Description("Prefabs/UI/Lottery/LotteryAwardPopUp")]
		LotteryAwardPopUp,

		[Description("Prefabs/UI/Lottery/LotteryAwardPreviewPopUp")]
		LotteryAwardPreviewPopUp,
		[Description("Prefabs/UI/GradingRank/GradingRankPopUp")]
		GradingRank,
		[Description("Prefabs/UI/Share/SharePopUp")]
		SharePopUp,
		[Description("Prefabs/UI/Mail/RechargeInputPhonePop")]
		RechargeInputPhonePop,
		[Description("Prefabs/UI/Mail/MailPopup")]
		MailPopup,

		[Description("Prefabs/UI/Payment/VivoPaymentPopup")]
		VivoPaymentPop,
		[Description("Prefabs/UI/Payment/CTCCPaymentPopup")]
		CTCCPaymentPopup,
		[Description("Prefabs/UI/NoticePage/NoticePopUp")]
		NoticeDialogPopUp,
		[Description("Prefabs/UI/GameUpdatePopUp/GameUpdatePopUp")]
		GameUpdatePopUp,

		[Description("Prefabs/UI/Activity/FlashSale/FlashSalePopUp")]
		FlashSalePopUp,

		/// <summary>
		/// Appending after this member gives 33 and leaves existing values unchanged.
		/// </summary>
		[Description("Prefabs/UI/UpgradeBuildingPage/UnlockedScenePopUp")]
		UnlockScenePopUp,
	}
