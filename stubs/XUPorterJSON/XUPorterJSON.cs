// Stand-in for the namespace XUPorterJSON of the outside library XUPorter: CollectedBoxPanel names
// it in a using line and uses nothing from it, so it is declared here, empty.
namespace XUPorterJSON
{
}
