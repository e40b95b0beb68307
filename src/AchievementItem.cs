/*
 * Shows one row of the achievement list. Init stores the row's save data and calls RefreshButton.
 * RefreshButton looks up the config by achvId, builds the text, fills the reward icons, names the
 * GameObject after its progress and shows one of three status buttons. An
 * "UPDATE_ACHIEVEMENT_ITEM" event with this row's type, or a reward claim, refreshes the row again
 * and then sends "UPDATE_ACHIEVEMENT_GRID". The go button's action depends on the config's skip
 * type. The event handler is removed when the row is destroyed.
 */
using DataTable;
using UnityEngine;
using System.Collections.Generic;
using System;
using Cross;
using GameResource;

/// <summary>
/// 成就显示单元
/// </summary>
public class AchievementItem : AchievementItemDetail
{
    /// <summary>
    /// Background width and X position, indexed by icon count minus one (one to three icons); for
    /// example, two icons give width 300 at x -111.2.
    /// </summary>
    private int[] mAwardBgWidth = new int[] { 186, 300, 393 };
    private float[] mAwardBgPosX = new float[] { -169.2f, -111.2f, -71f };
    // 成就数据
    private AchvItemSaveData mAchvItem;
    // 对应成就表格
    private Cfg_AchievementConfig mAchvConfig;
    private Cfg_ItemConfig mItemConfig;
    private Cfg_RewardConfig mRewardConfig;
    /// <summary>
    /// Prefab that is cloned under the item grid for each reward icon.
    /// </summary>
    public GameObject ItemGainObj;
    /// <summary>
    /// First icon created; the single-item path reuses it on every refresh instead of adding
    /// another child.
    /// </summary>
    private TaskGainItem ItemGain;

    /// <summary>
    /// mAchvItem must be set before InitUI, because RefreshButton reads its achvId, status,
    /// progress and value.
    /// </summary>
    public void Init(AchvItemSaveData itemData)
    {
        Init();

        // 每个成就都有自己的状态（未开始，未领取，已领取）
        mAchvItem = itemData;

        InitUI();
        InitEvent();
    }

    private void InitEvent()
    {
        // Assigning onClick replaces any earlier handler, so calling Init again does not stack
        // click callbacks.
        UIEventListener.Get(UISprite_AchvBtnUnfinish.gameObject).onClick = OnGoFinishButtonClick;
        UIEventListener.Get(UISprite_AchvBtnUnreceived.gameObject).onClick = OnReceiveButtonClick;

        // 更新按钮状态
        EventDispatcher.GameWorld.Regist("UPDATE_ACHIEVEMENT_ITEM", UpdateButtonState);
    }

    public void InitUI()
    {
        RefreshButton();
    }

    void SetItemGrid(int itemID, int itemNum)
    {
        // Creates the icon only once; later calls re-initialise the same icon with the new id and
        // count.
        if (ItemGain == null)
        {
            //根据物品数量添加物品
            GameObject obj = NGUITools.AddChild(UIGrid_ItemGrid.gameObject, ItemGainObj);
            ItemGain = obj.GetComponent<TaskGainItem>();
        }

        ItemGain.Init(itemID, itemNum);
        //物品底图大小随物品数量变化
        UISprite_AchvAwardBg.width = mAwardBgWidth[0];
        UISprite_AchvAwardBg.transform.localPosition = new Vector3( 
            mAwardBgPosX[0], UISprite_AchvAwardBg.transform.localPosition.y, UISprite_AchvAwardBg.transform.localPosition.z);
    }

    /// <summary>
    /// Reward-package items: one TaskGainItem each, up to three; a refresh reuses the ones there
    /// are.
    /// </summary>
    void SetItemGrid(int iPrizeId)
    {
        //从奖励包中读取物品
        if (ConfigData.Instance.RewardConfigDic.ContainsKey(mAchvConfig.AchvRewardID))
        {
            // If the reward id is not in the table, mRewardConfig keeps its previous value, which
            // may be null.
            mRewardConfig = ConfigData.Instance.RewardConfigDic[mAchvConfig.AchvRewardID];
        }
        if (mRewardConfig != null)
        {
            // The clamp keeps count - 1 within the three-entry width and position arrays. Five
            // package entries give three icons and width 393; an empty package gives no icons but
            // the one-icon background.
            int count = Mathf.Clamp(mRewardConfig.ArrItemRandom.Count, 1, 3);

            for (int i = 0; i < count && i < mRewardConfig.ArrItemRandom.Count; i++)
            {
                // A refresh (the row moved on to the next step of its group) fills the icons made
                // before again and adds only the missing ones.
                TaskGainItem kGainItem = i < UIGrid_ItemGrid.transform.childCount ? UIGrid_ItemGrid.transform.GetChild(i).GetComponent<TaskGainItem>() : null;
                if (kGainItem == null)
                {
                    //根据物品数量添加物品
                    GameObject obj = NGUITools.AddChild(UIGrid_ItemGrid.gameObject, ItemGainObj);
                    kGainItem = obj.GetComponent<TaskGainItem>();
                }
                kGainItem.Init(mRewardConfig.ArrItemRandom[i].itemid, mRewardConfig.ArrItemRandom[i].itemNum);
                // Records the first icon so the single-item overload can reuse it instead of
                // adding another child.
                if (ItemGain == null)
                {
                    ItemGain = kGainItem;
                }
            }

            //物品底图大小随物品数量变化
            UISprite_AchvAwardBg.width = mAwardBgWidth[count - 1];
            UISprite_AchvAwardBg.transform.localPosition = new Vector3(mAwardBgPosX[count - 1], UISprite_AchvAwardBg.transform.localPosition.y, UISprite_AchvAwardBg.transform.localPosition.z);
        }

        // Lays out the grid after icons have been added or refilled.
        UIGrid_ItemGrid.Reposition();
    }

    public void OnGoFinishButtonClick(GameObject go)
    {
        if (mAchvConfig != null)
        {
            // The config value is cast to the enum; any value without a case does nothing. Most
            // cases close the current page first and open the target in the close callback.
            switch ((BASE_ACHV_SKIP_TYPE)mAchvConfig.AchvSkipType)
            {
                case BASE_ACHV_SKIP_TYPE.NONE:
                    break;
                case BASE_ACHV_SKIP_TYPE.PET_FARMING:
                    UIManager.CloseCurrentPage(() =>
                    {
                        ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.PreGame);
                    });
                    break;
                case BASE_ACHV_SKIP_TYPE.RECHARGE:
                    UIManager.CloseCurrentPage(() =>
                    {
                        UIManager.Open(UIPage.MysteryBoxPage);
                    });
                    break;
                case BASE_ACHV_SKIP_TYPE.FORTRESS_UPGRADE:
                    UIManager.CloseCurrentPage(() =>
                    {
                        UIManager.Open(UIPage.UpgradeBuildingPage);
                    });
                    break;
                case BASE_ACHV_SKIP_TYPE.ADD_NEW_HERO:
                    // Opens on top of the current page without closing it, and only once the
                    // operate guide has run.
                    if (GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide)
                    {
                        UIManager.Open(UIPage.NewCharacterPage);
                    }
                    break;
                case BASE_ACHV_SKIP_TYPE.GET_PET:
                    NewGuideSaveData mNewGuideSavaData = GDM.getSaveAbleData<NewGuideSaveData>();
                    if (mNewGuideSavaData.m_bExcutedOperateGuide)
                    {
                        int mSelectedPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
                        // The pet page is opened only when a pet is selected (id above zero).
                        if (mSelectedPetId > 0)
                        {
                            UIManager.CloseCurrentPage(() =>
                            {
                                UIManager.Open(UIPage.PetPage);
                            });
                        }
                    }
                    break;
            }
        }
    }

    // 更新按钮状态（外部事件触发）
    object UpdateButtonState(params object[] objs)
    {
        // Every row gets this event, so each row acts only when the single argument equals its own
        // achievement type.
        if (objs != null && objs.Length == 1 && (int)objs[0] == mAchvConfig.AchvType)
        {
            // Rebuilds the label so the shown completed count matches the updated currentValue.
            UILabel_AchvContent.text = mAchvConfig.AchvTitle + "："
                + mAchvConfig.AchvName.Replace("&", mAchvConfig.AchvValue.ToString())
                + (mAchvConfig.Addive ? ("（已完成：" + mAchvItem.currentValue + "）") : string.Empty);
            UpdateButtonState();
        }

        // The return value is required by the event handler signature and is always null.
        return null;
    }

    // 更新按钮状态（内部触发）
    private void UpdateButtonState()
    {
        RefreshButton();
        // Sent after the row's name (its sort key) may have changed, so listeners can re-order the
        // grid.
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_ACHIEVEMENT_GRID");
    }

    private void RefreshButton()
    {
        // If the id has no config, the label and icons stay as they are, but the name and buttons
        // below are still updated.
        if (ConfigData.Instance.AchvConfigDic.ContainsKey(mAchvItem.achvId))
        {
            mAchvConfig = ConfigData.Instance.AchvConfigDic[mAchvItem.achvId];

            if (mAchvConfig != null)
            {
                // "&" in the name is replaced by the target value. For additive achievements, the
                // completed count is appended.
                UILabel_AchvContent.text = mAchvConfig.AchvTitle + "："
                + mAchvConfig.AchvName.Replace("&", mAchvConfig.AchvValue.ToString())
                + (mAchvConfig.Addive ? ("（已完成：" + mAchvItem.currentValue + "）") : string.Empty);

                // A reward id of 0 selects the single-item reward. The item is shown only if it
                // exists in the item table.
                if (mAchvConfig.AchvRewardID == 0)
                {
                    ConfigData.Instance.ItemConfigDic.TryGetValue(mAchvConfig.AchvItemId, out mItemConfig);
                    if (mItemConfig != null)
                    {
                        SetItemGrid(mAchvConfig.AchvItemId, mAchvConfig.AchvItemNum);
                    }
                }
                else
                {
                    SetItemGrid(mAchvConfig.AchvRewardID);
                }
            }
        }

        // The name is the grid's sort key. Received rows are named "-1"; ordinal descending order
        // puts them after progress strings such as "0.5" or "1".
        if (mAchvItem.achvStatus == (int)AchvStatus.Received)
        {
            gameObject.name = "-1";
        }
        else
        {
            gameObject.name = mAchvItem.currentProgress.ToString();
        }

        // Exactly one button is shown for each of the three known statuses; any other status hides
        // all three.
        NGUITools.SetActive(UISprite_AchvBtnReceived.gameObject, mAchvItem.achvStatus == (int)AchvStatus.Received);
        NGUITools.SetActive(UISprite_AchvBtnUnfinish.gameObject, mAchvItem.achvStatus == (int)AchvStatus.NotDone);
        NGUITools.SetActive(UISprite_AchvBtnUnreceived.gameObject, mAchvItem.achvStatus == (int)AchvStatus.NotReceived);
    }

    public void OnReceiveButtonClick(GameObject go)
    {
        //领取奖励
        if (mRewardConfig != null)
        {
            PlayerItemManager.AddItemsByRewardId(mRewardConfig.ID, FlowReason.GetAchievementReward, true);
        }
        else
        {
            PlayerItemManager.AddItem(mAchvConfig.AchvItemId, mAchvConfig.AchvItemNum, FlowReason.GetAchievementReward, () =>
            {
                GainItemParam para = new GainItemParam();
                para.dataList = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(mAchvConfig.AchvItemId, mAchvConfig.AchvItemNum) };
                GainItemDialog.Show(para);
            });
        }

        // Reports the change from the current status to Received before refreshing, so the redrawn
        // buttons and name reflect the claimed state.
        AchievementMgr.Instance.UpdateAchvStatus(mAchvConfig.AchvID, (AchvStatus)mAchvItem.achvStatus, AchvStatus.Received);

        UpdateButtonState();
    }

    private void OnDestroy()
    {
        // Removes the handler registered in InitEvent so the event no longer reaches a destroyed
        // row.
        EventDispatcher.GameWorld.UnRegist("UPDATE_ACHIEVEMENT_ITEM", UpdateButtonState);
    }
}
