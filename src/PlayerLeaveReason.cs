/// <summary>
/// Comments: leaving daily quest page; leaving game page.
/// </summary>
public enum PlayerLeaveReason 
{
	DailyQuest  = 1,    //退出每日任务界面
	MainPage    = 2     //退出游戏界面.
}
