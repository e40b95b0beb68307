/// <summary>
/// Pages a notice can open; values start at 1 and count up implicitly to 5.
/// </summary>
public enum NoticeOpenActivityType
{
	LotteryPage			= 1		,
	CollectExchangePopUp		,
	CharacterPage				,
	NewShopPage					,
	NewPetPage					,
}
