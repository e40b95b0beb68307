// The project's namespace Cfg: SkyNetSDKController, TipsManager name it in a using line and use
// nothing declared in it, so it is declared here, empty.
namespace Cfg
{
}
