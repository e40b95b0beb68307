// Stand-in for the namespace SimpleJSON of the outside library SimpleJSON: BaseDataController,
// DatacontrollerMgr, NewGameResultUIMgr name it in a using line and use nothing from it, so it is
// declared here, empty.
namespace SimpleJSON
{
}
