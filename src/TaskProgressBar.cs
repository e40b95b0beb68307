/*
 * Drives a per-day new-player task progress bar with two reward boxes, selected by mDayIndex into
 * the DailyQuestData lists. UpdateProgressBar sets the finished count and bar width, and animates
 * each box whose task is claimable. InitEvent must be called to wire both boxes to
 * OnBoxButtonClick. A click on a box marks that task as claimed and saves. It then grants the
 * configured reward and dispatches an event so listeners can refresh.
 */
using UnityEngine;

public class TaskProgressBar : TaskProgressBarDetail
{
	private const int MAX_NEW_PLAYER_TASK = 6;
	[SerializeField]
	public int mDayIndex;
    

    // 更新这个界面的参数
    public void UpdateProgressBar()
    {
        // The day's max-task entry holds the finished count. The bar only updates when that entry
        // exists and the count is at most MAX_NEW_PLAYER_TASK.
        TaskItemSaveData mMaxTask = DailyQuestData.Instance.CurMaxTaskList[mDayIndex];
        if (mMaxTask != null && mMaxTask.currentValue <= MAX_NEW_PLAYER_TASK)
        {
            UILabel_FinishTaskNum.text = mMaxTask.currentValue.ToString();
            // Each finished task adds 81 to the width. Four tasks give 324, and the maximum of six
            // gives 486.
            UISprite_ConditionProgressFront.width = 81 * mMaxTask.currentValue;

            // A taskStatus of 0 means the box can be claimed, so it pulses and shows its effect.
            // Any other status resets the tween and hides the effect.
            if (DailyQuestData.Instance.CurMiddleTaskList[mDayIndex].taskStatus == 0)
            {
                TweenScale_FiveTask.enabled = true;
                TweenScale_ThreeTask.PlayForward();
                NGUITools.SetActive(EffecGenerator_BoxThreeEffect.gameObject, true);
            }
            else
            {
                TweenScale_ThreeTask.ResetToBeginning();
                TweenScale_ThreeTask.enabled = false;
                NGUITools.SetActive(EffecGenerator_BoxThreeEffect.gameObject, false);
            }
            if (DailyQuestData.Instance.CurMaxTaskList[mDayIndex].taskStatus == 0)
            {
                TweenScale_FiveTask.enabled = true;
                TweenScale_FiveTask.PlayForward();
                NGUITools.SetActive(EffecGenerator_BoxFiveEffect.gameObject, true);
            }
            else
            {
                TweenScale_FiveTask.ResetToBeginning();
                TweenScale_FiveTask.enabled = false;
                NGUITools.SetActive(EffecGenerator_BoxFiveEffect.gameObject, false);
            }
        }
    }


    public void InitEvent()
    {
        UIEventListener.Get(UISprite_ThreeTask.gameObject).onClick = OnBoxButtonClick;
        UIEventListener.Get(UISprite_FiveTask.gameObject).onClick = OnBoxButtonClick;
    }


    /// <summary>
    /// One handler serves both boxes. The clicked object decides whether the middle or the max task
    /// entry is used.
    /// </summary>
    private void OnBoxButtonClick(GameObject go)
    {
        int taskId = 0;
        if (go == UISprite_ThreeTask.gameObject)
        {
            if (DailyQuestData.Instance.CurMiddleTaskList[mDayIndex].taskStatus == 0)
            {
                // The status is set to BLOCK and saved before the reward is granted, so a repeat
                // click returns early.
                DailyQuestData.Instance.CurMiddleTaskList[mDayIndex].taskStatus = (int)TASK_STATUS.BLOCK;
                taskId = DailyQuestData.Instance.CurMiddleTaskList[mDayIndex].taskId;
                GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
            }
            else
            {
                return;
            }
        }
        else
        {
            if (DailyQuestData.Instance.CurMaxTaskList[mDayIndex].taskStatus == 0)
            {
                DailyQuestData.Instance.CurMaxTaskList[mDayIndex].taskStatus = (int)TASK_STATUS.BLOCK;
                taskId = DailyQuestData.Instance.CurMaxTaskList[mDayIndex].taskId;
                GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
            }
            else
            {
                return;
            }
        }
        Cfg_DailyQuestConfig questCfg = DailyQuestData.GetConfigTaskById(taskId);
        Cfg_RewardConfig rewardCfg = null;
        if (questCfg != null)
        {
            // If the quest's reward ID is found in the reward config, the whole reward set is
            // granted. Otherwise the single item and count are added and then shown in a gain
            // dialog.
            ConfigData.Instance.RewardConfigDic.TryGetValue(questCfg.TaskRewardID, out rewardCfg);
            if (rewardCfg != null)
            {//礼包类，打开礼包界面
                PlayerItemManager.AddItemsByRewardId(rewardCfg.ID, FlowReason.GetNewPlayerTaskReward, true);
            }
            else
            {//普通奖励，显示奖励界面
                PlayerItemManager.AddItem(questCfg.TaskItemId, questCfg.TaskItemNum, FlowReason.GetNewPlayerTaskReward, () =>
                {
                    GainItemDialog.Show(new GainItemParam()
                    {
                        dataList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>>()
                    {
                        new System.Collections.Generic.KeyValuePair<int, int>(questCfg.TaskItemId, questCfg.TaskItemNum)
                    }
                    });
                });
            }
            DsTrack.MyCustomEventFlow(DlogSceneName.newerTrainCamp.ToString(), DlogButtonName.getTaskWelfare.ToString(), taskId.ToString());
        }
        // The refresh event fires even when no quest config is found.
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_NEW_PLAYER_TASK_PRO");
    }

}
