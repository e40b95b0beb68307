// Stand-in for the namespace SkyEvent of the outside library SkyEvent: NewCharacterPage names it
// in a using line and uses nothing from it, so it is declared here, empty.
namespace SkyEvent
{
}
