// Stand-in for the namespace DolphinShare of the outside library DolphinShare: NewGameResultUIMgr
// names it in a using line and uses nothing from it, so it is declared here, empty.
namespace DolphinShare
{
}
