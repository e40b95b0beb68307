/// <summary>
/// Names each kind of saved data with explicit values 0 to 16, one per save category. Because the
/// numbers are fixed, a new category should take the next free value, 17, rather than reuse one, so
/// a stored number keeps meaning the same category.
/// </summary>
public enum SAVE_DATA_TYPE
{
    GameData                        = 0,
    CharacterSaveData               = 1,
    PropSaveData                    = 2,
    PetSaveData                     = 3,
    NewDailyQuestSaveData           = 4,
    ActivitySaveData                = 5,
    PvpSaveData                     = 6,
    FriendLocalData                 = 7,
    ChampionshipSaveData            = 8,
    LocalRankData                   = 9,
    GiftBagSaveData                 = 10,
    NewCharacterSaveData            = 11,
    SceneUnlockSaveData             = 12,
    BoxSaveData                     = 13,
    CollectExchangeData             = 14,
    NewGuideSaveData                = 15,
    NewAchievementSaveData          = 16,
}
