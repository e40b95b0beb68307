// The project's namespace GameResource: AchievementItem, AchievementPopUp, ActivityManager,
// ActivitySaveData, ActivityUIManager, NewAchievementSaveData name it in a using line and use
// nothing declared in it, so it is declared here, empty.
namespace GameResource
{
}
