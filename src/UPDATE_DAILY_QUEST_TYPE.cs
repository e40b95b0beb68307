/// <summary>
/// How UpdateNewPlayerTrainTask updates the camp tasks: a daily refresh, or claiming one task.
/// </summary>
public enum UPDATE_DAILY_QUEST_TYPE
{
    REFRESH_DATA = 0,   //刷新时间
    TASK_REWARD = 1,    //领取任务
}
