/*
 * Steps through the round's target task list. It shows the task at CurrentTaskIndex, and when the
 * score reaches that task's condition it grants the reward, advances the index, hides the dialog
 * and then shows the next task. bHiding blocks a second reward while the hide animation runs, and
 * showCurrentTask clears it. New-guide games show no tasks.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewGamingTaskUIMgr : MonoBehaviour
{
	[SerializeField]
	NewGamingTaskUIDialog mGamingTaskUIDialog;

	[SerializeField]
	PromptAnimPanel mPromptAnimPanel;


	bool bHiding;

	#region 激活
	public void SetActive(bool active)
	{
		NGUITools.SetActive(mGamingTaskUIDialog.gameObject, active);
	}
	#endregion // 激活

	#region 一局游戏开始
	public void OnStartGame()
	{
		if (NewGuideSaveData.IsNewGame)
		{
			return;
		}
		showCurrentTask();
	}



	void showCurrentTask()
	{
		int currentIndex = GamingTaskData.CurrentTaskIndex;
		List<ConfigGamingTask> taskList = GamingTaskData.mGamingTaskDataList;
		// An index past the end means every task is done, so the dialog stays hidden.
		if (currentIndex >= taskList.Count)
		{
			//全部任务结束
			NGUITools.SetActive(mGamingTaskUIDialog.gameObject, false);
			return;
		}

		//开始这个task
		ConfigGamingTask restTask = taskList[currentIndex];
		mGamingTaskUIDialog.show(restTask);

		//直接把所有满足条件的都刷新一遍，找到目前index处的数据
		var current = GameRoundInfo.Score.Value;
		// bHiding is cleared only after this call, so a next task whose condition is already met
		// here is rewarded on the next score update, not now.
		UpdateScore((int)Mathf.FloorToInt(current));

		bHiding = false;

	}
	#endregion // 一局游戏开始

	//举例：接力赛：玩家的Score发生变化
	public void UpdateScore(int dScore)
	{
		if (GamingTaskData.CurrentTaskIndex >= GamingTaskData.mGamingTaskDataList.Count)
		{
			return;
		}

		//判断当前task是否结束
		if (dScore >= GamingTaskData.mGamingTaskDataList[GamingTaskData.CurrentTaskIndex].ConditionValue)
		{
			if (!bHiding)
			{		//task完成
				int dCurrentIndex = GamingTaskData.CurrentTaskIndex;
				List<ConfigGamingTask> kTaskList = GamingTaskData.mGamingTaskDataList;
				ConfigGamingTask mCurrentTask = kTaskList[dCurrentIndex];

				#region 发奖励
				int mPrizeId = mCurrentTask.m_kConfigTask.TaskRewardId;

				Cfg_ItemConfig kPrizeConfig = null;
				if (ConfigData.Instance.ItemConfigDic.TryGetValue(mPrizeId, out kPrizeConfig))
				{
					// Gold raises both the real and the shown round gold, diamonds raise the round
					// diamond count, and other items go to the inventory. An unknown reward id
					// grants nothing, but the task still advances.
					switch (kPrizeConfig.ItemType)
					{
						case PLAYER_ITEM_TYPE.Gold:
							GameRoundInfo.RealGoldNum.Value += mCurrentTask.m_kConfigTask.TaskRewardNum;
							GameRoundInfo.GoldNum.Value += mCurrentTask.m_kConfigTask.TaskRewardNum;
							break;
						case PLAYER_ITEM_TYPE.Diamond:
							GameRoundInfo.DiamondNum.Value += mCurrentTask.m_kConfigTask.TaskRewardNum;
							break;
						default:
							PlayerItemManager.AddItem(kPrizeConfig, mCurrentTask.m_kConfigTask.TaskRewardNum, FlowReason.FinishTask);
							break;
					}
				}
				#endregion // 发奖励

				// The index moves before the hide starts, so later updates check the next task.
				GamingTaskData.CurrentTaskIndex++;
				bHiding = true;

				//隐藏界面
				if (mGamingTaskUIDialog.gameObject.activeInHierarchy)
				{
					// The prompt and the next task wait for the slide-out; the else branch exists
					// because hide never calls back on an inactive dialog.
					mGamingTaskUIDialog.hide(() =>
					{
						mPromptAnimPanel.Show(ePromptInGame.Get_Target_Reward, "+" + mCurrentTask.m_kConfigTask.TaskRewardNum, 1.5f, 0, 0);
						showCurrentTask();
					});
				}
				else
				{
					mPromptAnimPanel.Show(ePromptInGame.Get_Target_Reward, "+" + mCurrentTask.m_kConfigTask.TaskRewardNum, 1.5f, 0, 0);
					showCurrentTask();
				}
			}

		}
		else
		{
			mGamingTaskUIDialog.UpdateScore(dScore);
		}
	}

	void OnHidePrizeDialogFinish()
	{
		showCurrentTask();
	}

}
