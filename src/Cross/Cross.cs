// The project's namespace Cross: AchievementItem, AchievementPopUp, ActivityManager,
// NewAchievementSaveData name it in a using line and use nothing declared in it, so it is declared
// here, empty.
namespace Cross
{
}
