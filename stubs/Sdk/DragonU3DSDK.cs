// Stand-in for the namespaces of the outside SDK DragonU3DSDK: PvpResultPage, PvpRewardItem,
// PvpShopPage, PvpShopTop and RecordItemUI name DragonU3DSDK, DragonU3DSDK.Asset_Management,
// DragonU3DSDK.Utils and DragonU3DSDK.Network.API.ILProtocol in using lines and use nothing from
// them, so they are declared here, empty (DragonU3DSDK itself with them).
namespace DragonU3DSDK.Asset_Management
{
}

namespace DragonU3DSDK.Utils
{
}

namespace DragonU3DSDK.Network.API.ILProtocol
{
}
