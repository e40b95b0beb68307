/// <summary>
/// Training camp days. 0 means the day was never set; a day counter past TASK_THIRD_DAY means the
/// camp is over.
/// </summary>
public enum TASK_DAY
{
    TASK_FIRST_DAY = 1,
    TASK_THIRD_DAY = 3,
}
