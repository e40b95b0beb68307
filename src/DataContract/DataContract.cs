// The project's namespace DataContract: MorrowPopDetail, MyFriendContainerDetail,
// MysteryPrizeBaseDetail, NearbyPlayerItemUIDetail, NewBossInGameUIDetail, NewCharacterPageDetail
// name it in a using line and use nothing declared in it, so it is declared here, empty.
namespace DataContract
{
}
