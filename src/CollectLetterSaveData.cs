/*
 * Static state for the collect-letter activity: which elf is being collected, which of its letter
 * indexes are done, the skip count, and a distance trigger for spawning letters during a run. The
 * daily letter word progress is read from the daily quest list by LoadData and written to
 * ActivitySaveData, keyed by the activity id, through ToSaveString and SaveData. SkipToNextElf
 * moves to the next elf in CharacterConfigList order and pins the last elf as fully collected once
 * the list runs out.
 */
using System.Collections.Generic;

public class CollectLetterSaveData
{
    /// <summary>
    /// Daily quest config id whose ConditionValue holds the comma-separated letter words.
    /// </summary>
    public const int mLetterInDailyQuest = 13002;
    public static int m_uiCurrentCollectElfId;
    public static List<int> m_arrCollectedIndexs;
    public static int m_uiSkipTime;

    /// <summary>
    /// Distance threshold read by the AddiveRunDistance setter.
    /// </summary>
    public static int m_dFrequence = 500;//500米统一随机一次
    public static bool m_dEnoughDistance = false;//跑动的距离大于指定距离
    public static bool bGenerateNextLetterOnRoad = true;//跑酷过程中下一个字母随即出现，今天下一个字母等到昨天收集完之后生成，所以用一个true，false变量来作为标记

    public static string[] mLetterStrList;
    public static char[] mWordCharList;
    public static int mLetterIndex;
    public static int mWordCharIndex;
    /// <summary>
    /// Run distance accumulated since the last trigger, reset by the setter.
    /// </summary>
    private static float m_dAddiveRunDistance;

    /// <summary>
    /// 每跑这么多米就生成字母（这个属性前期的时候设定一个范围内随机个数）
    /// </summary>
    public static float AddiveRunDistance
    {
        get { return CollectLetterSaveData.m_dAddiveRunDistance;}
        // Storing a value above m_dFrequence resets the total to 0 and raises m_dEnoughDistance;
        // with 500, a value of 510 triggers and exactly 500 does not.
        set
        {
            CollectLetterSaveData.m_dAddiveRunDistance = value;
            if (CollectLetterSaveData.m_dAddiveRunDistance > m_dFrequence)
            {
                m_dAddiveRunDistance = 0;
                CollectLetterSaveData.m_dEnoughDistance = true;
            }
        }

    }
    public static int SkipNeedDiamondNum
    {
        get
        {
            // 20 diamonds plus 10 per skip already used: 0 skips cost 20, 3 cost 50.
            return 20 + CollectLetterSaveData.m_uiSkipTime * 10;
        }
    }

    /// <summary>
    /// Does nothing without any current daily quests; otherwise reads the word list and takes the
    /// word and character indexes from the first quest of type 29.
    /// </summary>
    public static void LoadData()
    {
        if (DailyQuestData.Instance.CurQuestList == null || DailyQuestData.Instance.CurQuestList.Count <= 0)
        {
            return;
        }
        Cfg_DailyQuestConfig LetterDailyConfig = null;
        ConfigData.Instance.DailyQuestConfigDic.TryGetValue(mLetterInDailyQuest, out LetterDailyConfig);

        // E.g. "CAT,DOG" gives two words, indexed by mLetterIndex.
        CollectLetterSaveData.mLetterStrList = LetterDailyConfig.ConditionValue.Split(',');
        for (int i = 0; i < DailyQuestData.Instance.CurQuestList.Count; i++)
        {
            var quest = DailyQuestData.Instance.CurQuestList[i];
            if (quest.questType == 29)
            {
                CollectLetterSaveData.mLetterIndex = quest.currentValue;
                CollectLetterSaveData.mWordCharIndex = (int)quest.currentProgress;
                // quest.currentValue is the word index and is also used to pick that word's
                // characters.
                CollectLetterSaveData.mWordCharList = CollectLetterSaveData.mLetterStrList[quest.currentValue].ToCharArray();
                break;
            }
        }
    }

    /// <summary>
    /// Word index and character index, e.g. "1,2".
    /// </summary>
    public static string ToSaveString()
    {
        return CollectLetterSaveData.mLetterIndex + "," + CollectLetterSaveData.mWordCharIndex;
    }

    /// <summary>
    /// Returns the character after mWordCharIndex in the current word, or null when there is no
    /// word list, the word index is past the end, or no next character exists.
    /// </summary>
    public static string CaculateNextLetter()
    {
        if (CollectLetterSaveData.mLetterStrList == null)
        {
            CollectLetterSaveData.LoadData();
        }
        if (CollectLetterSaveData.mLetterStrList == null || CollectLetterSaveData.mLetterIndex >= CollectLetterSaveData.mLetterStrList.Length)
        {
            return null;
        }
        // LoadData runs again right after this line and can replace these characters and indexes
        // from the daily quest.
        CollectLetterSaveData.mWordCharList = CollectLetterSaveData.mLetterStrList[CollectLetterSaveData.mLetterIndex].ToCharArray();
        LoadData();
        // With word "CAT": index 0 returns "A", index 2 returns null, index 3 or more also stops
        // road letters.
        if (CollectLetterSaveData.mWordCharIndex >= CollectLetterSaveData.mWordCharList.Length)
        {
            CollectLetterSaveData.bGenerateNextLetterOnRoad = false;
        }
        else if (CollectLetterSaveData.mWordCharList.Length > CollectLetterSaveData.mWordCharIndex + 1)
        {
            string strReturn = mWordCharList[CollectLetterSaveData.mWordCharIndex + 1].ToString();

            return strReturn;
        }
        return null;
    }

    /// <summary>
    /// Reads bGenerateNextLetterOnRoad, which CaculateNextLetter clears when the word is used up.
    /// </summary>
    public static bool ShouldGenerateLetter
    {
        get
        {
            if (CollectLetterSaveData.bGenerateNextLetterOnRoad)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 收集一次今日活动字母
    /// </summary>
    /// <param name="LetterChar"></param>
    public static void CollectLetter(char LetterChar)
    {
        // Records the letter against the current word and character indexes in the daily quest
        // data.
        DailyQuestData.Instance.FinishLetterQuest(mLetterIndex,mWordCharIndex,LetterChar);
    }
    /// <summary>
    /// 跳下一个精灵
    /// </summary>
    /// <param name="addBox"> 是否增加宝箱 </param>
    public static void SkipToNextElf(bool addBox = false)
    {
        // With addBox the current elf's prize id is queued in GameData and saved before the elf
        // changes.
        if (addBox)
        {
            Cfg_CharacterConfig _charConfig = null;
            if (ConfigData.Instance.CharacterConfigDic.TryGetValue(CollectLetterSaveData.m_uiCurrentCollectElfId, out _charConfig))
            {
                GDM.getSaveAbleData<GameData>().m_CanGetPrizeFromBox.Add(_charConfig.LetterCollectedPrize);
                GDM.Save(SAVE_DATA_TYPE.GameData);
            }
        }
        // The collected list is cleared only after the next elf id is chosen.
        CollectLetterSaveData.m_uiCurrentCollectElfId = NextElfId (CollectLetterSaveData.m_uiCurrentCollectElfId);
        CollectLetterSaveData.m_arrCollectedIndexs.Clear ();
  
        SaveData();
        // Past the last elf, the last config is made current with every index collected, so
        // CurrentElfFinished is true from then on.
        if (CollectLetterSaveData.m_uiCurrentCollectElfId == -1)
        {
            Cfg_CharacterConfig lastCharConfig = ConfigData.Instance.CharacterConfigList[ConfigData.Instance.CharacterConfigList.Count - 1];
            CollectLetterSaveData.m_uiCurrentCollectElfId = lastCharConfig.ID;
            string fullLetters = lastCharConfig.Letters;
            CollectLetterSaveData.m_arrCollectedIndexs.Clear();
            for (int i = 0; i < fullLetters.Length; i++)
            {
                CollectLetterSaveData.m_arrCollectedIndexs.Add(i);
            }
        }
    }

    /// <summary>
    /// Returns the ID after elfId in list order, or -1 when elfId is last; an unknown id leaves
    /// current at -1 and returns the first entry's ID.
    /// </summary>
    public static int NextElfId(int elfId)
    {
        int current = -1;
        for (int i = 0; i < ConfigData.Instance.CharacterConfigList.Count; i++)
        {
            if (elfId == ConfigData.Instance.CharacterConfigList[i].ID)
            {
                current = i;
                break;
            }
        }
        if (current != ConfigData.Instance.CharacterConfigList.Count - 1)
        {
            return ConfigData.Instance.CharacterConfigList[current + 1].ID;
        }
        return -1;
    }

    /// <summary>
    /// Inserts or overwrites the ToSaveString value under the current activity id, then persists
    /// ActivitySaveData.
    /// </summary>
    public static void SaveData()
    {
        int aiId = ActivityManager.m_uiActivityId;
        string saveString = ToSaveString();
        if (GDM.getSaveAbleData<ActivitySaveData>().m_arrActivityData.ContainsKey(aiId))
        {
            GDM.getSaveAbleData<ActivitySaveData>().m_arrActivityData[aiId] = saveString;
        }
        else
        {
            GDM.getSaveAbleData<ActivitySaveData>().m_arrActivityData.Add(aiId, saveString);
        }
        GDM.Save(SAVE_DATA_TYPE.ActivitySaveData);
    }

    /// <summary>
    /// False when the list has not been created yet.
    /// </summary>
    public static bool IsFinishCollectLetterByIndex(int index)
    {
        if (m_arrCollectedIndexs != null)
            return m_arrCollectedIndexs.Contains(index);
        return false;
    }

    /// <summary>
    /// True only when every index of the elf's Letters string is collected; an unknown elf id gives
    /// false, and an empty Letters string gives true.
    /// </summary>
    public static bool CurrentElfFinished
    {
        get
        {
            Cfg_CharacterConfig _charCfg = null;
            if (ConfigData.Instance.CharacterConfigDic.TryGetValue(
                CollectLetterSaveData.m_uiCurrentCollectElfId, out _charCfg))
            {
                string fullLetters = _charCfg.Letters;
                for (int i = 0; i < fullLetters.Length; i++)
                {
                    if (!m_arrCollectedIndexs.Contains(i))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
