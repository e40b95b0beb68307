// Stand-in for the namespace Torbedex.Util of the outside library Torbedex: SignPopUp names it in
// a using line and uses nothing from it, so it is declared here, empty.
namespace Torbedex.Util
{
}
