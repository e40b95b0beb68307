// Stand-in for the namespace Newbie of the outside library Newbie: PvpResultPage names it in a
// using line and uses nothing from it, so it is declared here, empty.
namespace Newbie
{
}
