// Stand-in for the namespace UnityConfigure of the outside library UnityConfigure:
// NewGameResultUIMgr names it in a using line and uses nothing from it, so it is declared here,
// empty.
namespace UnityConfigure
{
}
