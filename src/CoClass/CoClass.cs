// The project's namespace CoClass: CDKeyDialog, ReviveUI, SettingUI name it in a using line and
// use nothing declared in it, so it is declared here, empty.
namespace CoClass
{
}
