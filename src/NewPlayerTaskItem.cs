/*
 * Fills one row of the newcomer task list. Init stores the saved task, looks up its daily quest
 * config, writes the description, status buttons and reward icons, then hooks the buttons and a
 * per-row update event. The reward is either a single item (TaskRewardID 0) or up to three entries
 * of a reward config, and the award background is sized for that count. Claiming grants the
 * reward, sets status 2, updates and saves the quest data, and dispatches events that make the
 * popup refresh progress and reposition its grids. OnDestroy removes the event registration.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 每日任务中的每一个任务
/// </summary>
public class NewPlayerTaskItem : NewPlayerTaskItemDetail {

    //玩家领取任务的奖励或者物品
    Cfg_DailyQuestConfig m_dailyQuestConfig;
    Cfg_ItemConfig m_kPrizeItemConfig = null;
    Cfg_RewardConfig m_rewardCfg;

    //任务数据
    TaskItemSaveData mTaskItem;

    //奖励对象，用于动态生成
    public GameObject taskItemGainObj;
    private const string taskItemPrefabPath = "Prefabs/UI/NewPlayerTask/TaskGainItem";
    /// <summary>
    /// Both arrays are indexed by the number of reward icons minus one: one icon uses width 186 at
    /// x -169.2, and three use 393 at x -65.
    /// </summary>
    private int[] mAwardBgWidth = new int[3] { 186, 300, 393 };
    private float[] mAwardBgPosX = new float[3] { -169.2f, -111.2f, -65f };
    public void Init(TaskItemSaveData taskItem)
    {
        Init();
        mTaskItem = taskItem;               //保存任务数据

        InitUI();                           //修改显示
        InitEvent();                        //监听事件
    }
    private void InitEvent()
    {
        UIEventListener.Get(UISprite_TaskBtnUnfinish.gameObject).onClick = OnGoFinishButtonClick;    //完成按钮_未完成
        UIEventListener.Get(UISprite_TaskBtnUnreceived.gameObject).onClick = OnReceiveButtonClick;   //领取按钮

        // This registration is removed in OnDestroy; every call to Init adds it again.
        EventDispatcher.GameWorld.Regist("UPDATE_NEW_PLAYER_TASK_ITEM", UpdateButtonState);
        
    }
    private void InitUI()
    {
        // m_dailyQuestConfig may be null. The text and rewards are then skipped, but the buttons
        // still reflect the saved status.
        m_dailyQuestConfig = DailyQuestData.GetConfigTaskById(mTaskItem.taskId);

        RefreshButton();
        // The icon prefab is loaded on every InitUI and serves as the template for both
        // SetItemGrid overloads.
        taskItemGainObj = Resources.Load(taskItemPrefabPath, typeof(GameObject)) as GameObject;

        if (m_dailyQuestConfig != null)
        {
            // Every "&" in the task name is replaced with the target value, and additive tasks
            // also show current progress.
            UILabel_TaskContent.text = "任务：" + m_dailyQuestConfig.TaskName.Replace("&", m_dailyQuestConfig.ConditionValue.ToString()) + (m_dailyQuestConfig.Addive ? "（已完成：" + mTaskItem.currentValue + "）" : string.Empty);

            // A TaskRewardID of 0 means the reward is the single item TaskItemId x TaskItemNum,
            // shown only if that item exists in the item config. Any other id goes through the
            // reward config.
            if (m_dailyQuestConfig.TaskRewardID == 0)
            {
                ConfigData.Instance.ItemConfigDic.TryGetValue(m_dailyQuestConfig.TaskItemId, out m_kPrizeItemConfig);
                if (m_kPrizeItemConfig != null)
                {
                    SetItemGrid(m_dailyQuestConfig.TaskItemId, m_dailyQuestConfig.TaskItemNum);
                }
            }
            else
            {
                SetItemGrid(m_dailyQuestConfig.TaskRewardID);
            }
        }
    }
    private object UpdateButtonState(params object[] objs)
    {
        // Every task row gets this event, so it acts only when the single argument matches its own
        // condition type; a row whose task has no config never matches.
        if (objs != null && objs.Length == 1 && m_dailyQuestConfig != null && (int)objs[0] == m_dailyQuestConfig.ConditionType)
        {
            UILabel_TaskContent.text = "任务：" + m_dailyQuestConfig.TaskName.Replace("&", m_dailyQuestConfig.ConditionValue.ToString()) + (m_dailyQuestConfig.Addive ? "（已完成：" + mTaskItem.currentValue + "）" : string.Empty); ;
            // Refreshing the buttons also asks the popup to reposition its grids.
            UpdateButtonState();
        }
        return null;
    }

    /// <summary>
    /// 刷新按钮状态，调整任务顺序
    /// </summary>
    void UpdateButtonState()
    {
        RefreshButton();
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_NEW_PLAYER_TASK_GRID");
    }

    void RefreshButton()
    {
        // Status 0 shows the claim button, 1 the go-to-finish button, 2 the claimed mark and 3 the
        // not-started mark; any other value hides all four. The row object is also renamed to its
        // status digit.
        this.gameObject.name = mTaskItem.taskStatus.ToString();
        //完成
        NGUITools.SetActive(UISprite_TaskBtnReceived.gameObject, 
                            mTaskItem.taskStatus == 2);
        //没完成
        NGUITools.SetActive(UISprite_TaskBtnUnreceived.gameObject, 
                            mTaskItem.taskStatus == 0);
        //没完成
        NGUITools.SetActive(UISprite_TaskBtnUnfinish.gameObject, 
                            mTaskItem.taskStatus == 1);
        //没完成
        NGUITools.SetActive(UISprite_TaskBtnUnstart.gameObject, 
                            mTaskItem.taskStatus == 3);
        
    }

    private void SetItemGrid(int itemID,int itemNum)
    {
        // A single icon always uses the first width and position entry.
        GameObject itemGainObj = NGUITools.AddChild(UIGrid_ItemGrid.gameObject, taskItemGainObj);
        if (itemGainObj != null && itemGainObj.GetComponent<TaskGainItem>() != null)
        {
            itemGainObj.GetComponent<TaskGainItem>().Init(itemID, itemNum);
        }
        UISprite_TaskAwardBg.width = mAwardBgWidth[0];
        UISprite_TaskAwardBg.transform.localPosition = new Vector3(mAwardBgPosX[0], UISprite_TaskAwardBg.transform.localPosition.y, UISprite_TaskAwardBg.transform.localPosition.z);
        
    }
    private void SetItemGrid(int iPrizeId)
    {
        // The lookup uses the task config's TaskRewardID. Once set, m_rewardCfg decides the claim
        // path in OnReceiveButtonClick.
        if (ConfigData.Instance.RewardConfigDic.ContainsKey(m_dailyQuestConfig.TaskRewardID))
        {
            m_rewardCfg = ConfigData.Instance.RewardConfigDic[m_dailyQuestConfig.TaskRewardID];
        }
        if (m_rewardCfg != null)
        {
            // At most three entries get icons: with five entries only the first three are shown,
            // and the background uses index 2.
            int giftNum = Mathf.Clamp(m_rewardCfg.ArrItemRandom.Count, 1, 3);
            for (int i = 0; i < giftNum; ++i)
            {
                GameObject itemGainObj = NGUITools.AddChild(UIGrid_ItemGrid.gameObject, taskItemGainObj);
                if (itemGainObj != null && itemGainObj.GetComponent<TaskGainItem>() != null)
                {
                    itemGainObj.GetComponent<TaskGainItem>().Init(m_rewardCfg.ArrItemRandom[i].itemid, m_rewardCfg.ArrItemRandom[i].itemNum);
                }
            }
            UISprite_TaskAwardBg.width = mAwardBgWidth[giftNum - 1];
            UISprite_TaskAwardBg.transform.localPosition = new Vector3(mAwardBgPosX[giftNum - 1], UISprite_TaskAwardBg.transform.localPosition.y, UISprite_TaskAwardBg.transform.localPosition.z);
        }
        // Reposition runs even when no reward config was found, laying out whatever icons exist.
        UIGrid_ItemGrid.Reposition();
    }

    /// <summary>
    /// 前往完成按钮的点击
    /// </summary>
    /// <param name="go"></param>
    public void OnGoFinishButtonClick(GameObject go)
    {
        if (m_dailyQuestConfig != null)
        {
            // Types 1 to 3 close the current page and open their target in the close callback.
            // Types 4 and 5 need the operate guide to have run, and type 5 also needs a selected
            // pet id above 0. Type 0 and unlisted types do nothing.
            switch (m_dailyQuestConfig.TaskSkipType)
            {
                case 0://Do nothing 
                    break;
                case 1://    副本
                    UIManager.CloseCurrentPage(delegate()
                    {
                        GameController.Instance.ChangeMode(GAME_MODE_TYPE.PreGame);
                    });
                    break;
                case 2://  宝箱
                    UIManager.CloseCurrentPage(delegate()
                    {
                        UIManager.Open(UIPage.MysteryBoxPage);
                    });
                    break;
                case 3://  研究
                    UIManager.CloseCurrentPage(delegate()
                    {
                        UIManager.Open(UIPage.UpgradeBuildingPage);
                    });
                    break;
                case 4://  英雄
                    {
                        NewGuideSaveData tempNewGuideSaveData = GDM.getSaveAbleData<NewGuideSaveData>();
                        if (tempNewGuideSaveData.m_bExcutedOperateGuide)
                        {
                            // Unlike the other branches, the character page opens without closing
                            // the current page.
                            UIManager.Open(UIPage.NewCharacterPage);
                        }
                    }
                    break;
                case 5:
                    NewGuideSaveData newGuideData = GDM.getSaveAbleData<NewGuideSaveData>();
                    if (newGuideData.m_bExcutedOperateGuide)
                    {
                        int selectedPetID = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
                        if (selectedPetID > 0)
                        {
                            UIManager.CloseCurrentPage(delegate()
                            {
                                UIManager.Open(UIPage.PetPage);
                            });
                        }
                    }
                    break;
            }//end switch
        }
    }

    /// <summary>
    /// 领取按钮的点击
    /// </summary>
    /// <param name="go"></param>
    public void OnReceiveButtonClick(GameObject go)
    {
        // A non-null m_rewardCfg, set only by the reward-config branch of InitUI, grants the whole
        // reward. Otherwise the single item is added and the gain dialog is shown from AddItem's
        // callback.
        if (m_rewardCfg != null)
        {
            PlayerItemManager.AddItemsByRewardId(m_rewardCfg.ID, FlowReason.GetNewPlayerTaskReward, true);
        }
        else
        {
            PlayerItemManager.AddItem(m_dailyQuestConfig.TaskItemId, m_dailyQuestConfig.TaskItemNum, FlowReason.GetNewPlayerTaskReward, delegate()
            {
                GainItemParam param = new GainItemParam();
                param.dataList = new List<KeyValuePair<int, int>>()
                {
                    new KeyValuePair<int,int>(m_dailyQuestConfig.TaskItemId, m_dailyQuestConfig.TaskItemNum)
                };
                GainItemDialog.Show(param);
            });
        }
        // Status 2 is the state RefreshButton shows as the received mark.
        mTaskItem.taskStatus = 2;
        // level - 5 turns the quest level into a zero-based day index: level 5 gives 0 and level 7
        // gives 2, matching the popup's 5 + day - 1 lookup.
        DailyQuestData.Instance.SetFinishTaskNumSum(m_dailyQuestConfig.level - 5, true);                                                 //标记为已领取状态
        DailyQuestData.Instance.SetFinishTaskNumSum(m_dailyQuestConfig.level - 5, false);                                                 //标记为已领取状态
        DailyQuestData.Instance.UpdateNewPlayerTrainTask((int)UPDATE_DAILY_QUEST_TYPE.TASK_REWARD, mTaskItem.taskId, m_dailyQuestConfig.level - 5);  //更新数据
        // Saving follows the in-memory updates, so the stored data includes the status 2 set
        // above.
        GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);                                     //保存
        // The progress event makes the popup refresh its red dots and the visible progress bar.
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_NEW_PLAYER_TASK_PRO", null);        //进度改变
        UpdateButtonState();                                                                //修改任务Btn领取状态
        DsTrack.MyCustomEventFlow(DlogSceneName.newerTrainCamp.ToString(), DlogButtonName.getTaskWelfare.ToString(), mTaskItem.taskId.ToString());
    }

    private void OnDestroy()
    {
        // This removes the handler added in InitEvent, so a destroyed row no longer receives
        // updates.
        EventDispatcher.GameWorld.UnRegist("UPDATE_NEW_PLAYER_TASK_ITEM", UpdateButtonState);
    }
}
