/// <summary>
/// Saved progress for each character, keyed by character ID, plus the selected character and two
/// other ints. After a load, CheckLocalCharacterData walks the character config list. For every
/// character whose UnLockValue is 0 and that the save lacks, it adds an entry whose LevelInfo is
/// copied from CharacterStartLevel, and it selects the first such character if no selection is set.
/// It then reports each owned character's level through DsTrack.
/// </summary>
[System.Serializable]
public class CharacterSaveData : SaveAble
{
    public SerializableDictionary<int, CharacterInfo> m_OwnCharacterInfo = new SerializableDictionary<int, CharacterInfo>();

    public int CurrentSelectedCharacterId;
    public int LastTotalDayOpenGameUpdatePop;
    public int CurrentSuccessPayType;

    [System.Serializable]
    public class CharacterInfo
    {
        /// <summary>
        /// Level starts at 0 and LevelInfo stays null unless CheckLocalCharacterData fills it.
        /// </summary>
        public int Level = 0;
        public bool JueXing = false;
        public int[] LevelInfo;
        public bool IsShowTip = false;
    }

    public override void OnLoadFinish()
    {
        // 新老存档升级没有这个东西需要手动检测
        CheckLocalCharacterData();
    }

    public void CheckLocalCharacterData()
    {
        for (int i = 0; i < ConfigData.Instance.CharacterConfigList.Count; i++)
        {
            Cfg_CharacterConfig characterdata = ConfigData.Instance.CharacterConfigList[i];
            if (characterdata.UnLockValue == 0)
            {
                if (!m_OwnCharacterInfo.ContainsKey(characterdata.ID))
                {
                    CharacterInfo data = new CharacterInfo();
                    // A new array is filled element by element, so later changes to LevelInfo
                    // leave the config's CharacterStartLevel array untouched.
                    data.LevelInfo = new int[characterdata.CharacterStartLevel.Length];
                    for (int j = 0; j < characterdata.CharacterStartLevel.Length; j++)
                    {
                        data.LevelInfo[j] = characterdata.CharacterStartLevel[j];
                    }
                    m_OwnCharacterInfo.Add(characterdata.ID, data);
                    // 0 means no selection. Only the first newly seeded character in config order
                    // is selected, and an existing non-zero selection is kept.
                    if (CurrentSelectedCharacterId == 0)
                    {
                        CurrentSelectedCharacterId = characterdata.ID;
                    }
                }

            }
        }

        if (m_OwnCharacterInfo != null)
        {
            // A freshly seeded character reports Level "0", because Level is never set when it is
            // seeded.
            foreach (var Item in m_OwnCharacterInfo)
            {
                DsTrack.Click(DlogSceneName.CharacterLevelReport, Item.Key.ToString(), Item.Value.Level.ToString());
            }
        }
    }
}
