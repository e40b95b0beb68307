// The project's namespace DataTable: AchievementItem, AchvData, ActivityManager, ConfigGamingTask,
// GamingTaskData, InGameUIMgr, NewAchievementSaveData name it in a using line and use nothing
// declared in it, so it is declared here, empty.
namespace DataTable
{
}
