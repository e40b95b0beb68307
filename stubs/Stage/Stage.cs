// Stand-in for the namespace Stage of the outside library Stage: NewAchievementSaveData names it
// in a using line and uses nothing from it, so it is declared here, empty.
namespace Stage
{
}
