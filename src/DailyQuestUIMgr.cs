/*
 * Runs the daily quest page: three quest rows, a letter-collection panel with a mystery box, and a
 * countdown to midnight. Open computes the next reset boundary from the saved quest timestamp.
 * Update compares server time with that boundary every frame, and once it is passed it refreshes
 * the quests and redraws. UpdateUI maps each saved quest to a row by index. Entries with questType
 * 29 instead drive the letter panel and decide whether the box can be clicked. Claiming the box
 * asks DailyQuestData for the prize and broadcasts an update event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class DailyQuestUIMgr : DailyQuestDetail
{
    public Transform mTreasureBoxTrans;


    private string DailyItemPrefabPath = "Prefabs/UI/Activity/Quest/DailyQuestItemBaseUI";

    List<DailyQuestItem> mDailyItemList;

    /// <summary>
    /// Midnight after the day the current quests were fetched; a fetch timestamp at 15:20 gives
    /// 00:00 of the next day.
    /// </summary>
    DateTime questSaveDateEndTime;

    private static int letterCollectQuestID = 13002;

    public void Awake()
    {
        Init();
        mDailyItemList = new List<DailyQuestItem>();
        // Exactly three rows are created, and UpdateUI picks a row by each quest's position in
        // CurQuestList.
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = NGUITools.AddChild(UIGrid_QuestItemGrid.gameObject, Resources.Load(DailyItemPrefabPath, typeof(GameObject)) as GameObject);
            DailyQuestItem dailyItem = obj.GetComponent<DailyQuestItem>();
            mDailyItemList.Add(dailyItem);
        }
        UIGrid_QuestItemGrid.repositionNow = true;

        UIEventListener.Get(UIButtonScale_MysteryBoxButton.gameObject).onClick = OnClickBoxButton;
    }
    public void Open()
    {
        questSaveDateEndTime = Utils.GetDateTimeByTimeStamp(GDM.getSaveAbleData<NewDailyQuestSaveData>().m_uiGetQuestTimeStamp).AddDays(1).Date;
        UpdateUI();
        DsTrack.Click(DlogSceneName.taskSys, DlogButtonName.taskPageShow, string.Empty);
    }




    void Update()
    {
        if (ServerTime.Instance.CurrentDateTime > questSaveDateEndTime)//*****************归0点时，刷新每日任务
        {
            DailyQuestData.Instance.RefreshQuest();
            questSaveDateEndTime = Utils.GetDateTimeByTimeStamp(GDM.getSaveAbleData<NewDailyQuestSaveData>().m_uiGetQuestTimeStamp).AddDays(1).Date;

            UpdateUI();
        }

        // Time left until the next server midnight, shown in TimeSpan's hh:mm:ss form; at 21:30:00
        // the label reads 02:30:00.
        TimeSpan second = ServerTime.Instance.CurrentDateTime.Date.AddDays(1) - Utils.GetDateTimeByTimeStamp(ServerTime.Instance.CurrentTimeStamp);
        UILabel_CollectCountDownNum.text = second.ToString();
    }

    /// <summary>
    /// Upper-cases the text, takes end characters beginning at start (end is Substring's length
    /// argument), and puts a space after each one: ("star", 0, 2) gives "S T ".
    /// </summary>
    string CalculateWordFormat(string prewordStr, int start, int end)
    {
        string preWord = prewordStr.ToUpper().Substring(start, end);
        StringBuilder strbuilder = new StringBuilder();
        for (int i = 0; i < preWord.Length; i++)
        {
            strbuilder.Append(preWord[i]).Append(" ");
        }
        return strbuilder.ToString();
    }

    public void UpdateUI()
    {
        List<DailyQuestItemSaveData> questItemList = DailyQuestData.Instance.CurQuestList;
        DailyQuestItem item = null;
        DailyQuestItemSaveData itemData = null;
        for (int i = 0; i < questItemList.Count; i++)
        {
            itemData = questItemList[i];
            if (itemData == null) continue;
            if (itemData.questType != 29)
            {
                item = mDailyItemList[i];
                item.Init(itemData.questId, i);
                item.UpdateProgress(itemData.currentProgress, itemData.hasGotPrize, itemData.currentValue);
            }
            else
            {
                int itemType = itemData.currentValue;
                // progress is the index of the last collected letter, so the word is complete when
                // progress equals Length - 1.
                int progress = (int)itemData.currentProgress;
                // Save data is loaded before mLetterStrList is indexed by the quest's
                // currentValue.
                CollectLetterSaveData.LoadData();
                string article = CollectLetterSaveData.mLetterStrList[itemType];
                bool bClickable = article.Length - 1 == progress;
                if (bClickable)
                {
                    NGUITools.SetActive(UISprite_CollectCover.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(UISprite_CollectCover.gameObject, false);
                    StringBuilder strBuilder = new StringBuilder();
                    // Collected letters are written plainly and the rest go inside an NGUI colour
                    // tag, so "star" with progress 1 gives "S T [144F71FF]A R [-]".
                    strBuilder.Append(CalculateWordFormat(article, 0, progress + 1));
                    strBuilder.Append("[144F71FF]");
                    strBuilder.Append(CalculateWordFormat(article, progress + 1, article.Length - progress - 1));
                    strBuilder.Append("[-]");
                    UILabel_CollectLetter.text = strBuilder.ToString();
                }
                Debug.Log(" hasFinish:" + bClickable + " itemData.hasGotPrize:" + itemData.hasGotPrize);
                // The box becomes clickable only for a finished word whose prize has not yet been
                // taken.
                RefreshBoxButton(bClickable && !itemData.hasGotPrize);
            }
        }
    }

    void RefreshBoxButton(bool bCanClick)
    {
        Debug.Log("RefreshBoxButton(bool bCanClick):" + bCanClick);
        TweenScale_Icon.enabled = bCanClick;
        NGUITools.SetActive(EffecGenerator_BoxEffect.gameObject, bCanClick);
        UIButtonScale_MysteryBoxButton.enabled = bCanClick;
        // The collider is switched together with the scale component, so a disabled box gets no
        // clicks at all.
        UIButtonScale_MysteryBoxButton.gameObject.GetComponent<BoxCollider>().enabled = bCanClick;
        if (bCanClick)
        {
            TweenScale_Icon.PlayForward(false);
            NGUITools.SetActive(EffecGenerator_BoxEffect.gameObject, true);
        }
    }

    void OnClickBoxButton(GameObject go)
    {

        // On a false result the box and the screen stay as they are.
        if (DailyQuestData.Instance.GetQuestPrize(letterCollectQuestID))
        {
            RefreshBoxButton(false);
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_DAILY_QUEST_SCREEN");
        }
    }
}
