/// <summary>
/// Quest levels 1 to 3 plus special levels 4 to 7. No member is 0, so an uninitialized field
/// matches no named level.
/// </summary>
public enum DAILY_QUEST_LEVEL
{
    Level1              = 1,
    Level2              = 2,
    Level3              = 3,
    LetterCollect       = 4,
    NewPlayerTrainDay1  = 5,                                        // 新手训练营第一天
    NewPlayerTrainDay2  = 6,                                        // 新手训练营第二天
    NewPlayerTrainDay3  = 7,                                        // 新手训练营第三天
}
