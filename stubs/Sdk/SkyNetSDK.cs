// Stand-in for the namespace SkyNetSDK of the outside library SkyNetSDK: SettingUI names it in a
// using line and uses nothing from it, so it is declared here, empty.
namespace SkyNetSDK
{
}
