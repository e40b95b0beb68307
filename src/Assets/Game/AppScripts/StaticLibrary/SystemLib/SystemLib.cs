// The project's namespace Assets.Game.AppScripts.StaticLibrary.SystemLib: CatchBoxPanelDetail,
// CharacterPageDetail, ChengHaoItemUIDetail, CollectExchangeInputDialogPopUpDetail,
// CollectExchangeItemDetail, CollectExchangePopUpDetail name it in a using line and use nothing
// declared in it, so it is declared here, empty.
namespace Assets.Game.AppScripts.StaticLibrary.SystemLib
{
}
