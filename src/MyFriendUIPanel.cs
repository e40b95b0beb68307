/*
 * Shows the player's friend list and a reward for reaching friend-count tiers. OpenUI syncs
 * FriendItemUI rows with FriendDataManager's list and redraws the tier area, and the edit button
 * toggles delete mode on every row. Claiming a tier grants its item, advances the saved tier index
 * and redraws the tier area, which then reads the entry of FriendNumRewardConfigList at
 * CurrentRewardIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyFriendUIPanel : MyFriendContainerDetail {

    public const string DailyItemPrefabPath = "Prefabs/UI/Friend/FriendItem";
    private FriendItemUI m_kSourceItem;
    private List<FriendItemUI> mFriendItemList = new List<FriendItemUI>();
	// Use this for initialization
	void Awake () {
        Init();
        m_kSourceItem = Resources.Load<FriendItemUI>(DailyItemPrefabPath);
        UIEventListener.Get(UISprite_EditorButton.gameObject).onClick = OnClickEditorButton;

        UIEventListener.Get(UISprite_GetFriendNumPrizeButton.gameObject).onClick = OnClickGetPrize;
	}

    void OnClickEditorButton(GameObject go)
    {
        for (int i = 0; i < mFriendItemList.Count; ++i)
        {
            mFriendItemList[i].SwitchDeleButtonState();
        }
    }

    void OnClickGetPrize(GameObject go)
    {
        Cfg_FriendNumRewardConfig cfg = ConfigData.Instance.FriendNumRewardConfigList[FriendDataManager.Instance.CurrentRewardIndex];
        List<KeyValuePair<int, int>> prizeMapID = new List<KeyValuePair<int, int>>();
        prizeMapID.Add(new KeyValuePair<int, int>(cfg.RewardItemId, cfg.RewardItemNum));
        PlayerItemManager.AddItemsByRewardList(prizeMapID, FlowReason.FriendReward, true, false, null);

        //更新下数据 并且刷新UI
        GDM.getSaveAbleData<FriendLocalData>().CurrentFriendRewardIndex++;
        GDM.Save(SAVE_DATA_TYPE.FriendLocalData);
        UpdateFriendNumPrize();

        // cfg was read before the index advanced, so the tracked value is the claimed tier's
        // condition.
        DsTrack.Click(DlogSceneName.FriendUI, DlogButtonName.GetFriendCountPrize, cfg.ConditionValue.ToString());
    }

    public void OpenUI()
    {
        UILabel_MyIdValue.text = SkyNetSDKController.PlayerId;

        List<FriendData> kFriendList = FriendDataManager.Instance.FriendDataList;
        UIUpdateItemUtility.UpdateItem(kFriendList, mFriendItemList, m_kSourceItem.gameObject, UIGrid_FriendItemGrid.transform, UIGrid_FriendItemGrid);

        UpdateFriendNumPrize();
    }

    void UpdateFriendNumPrize()
    {
        Cfg_FriendNumRewardConfig cfg = ConfigData.Instance.FriendNumRewardConfigList[FriendDataManager.Instance.CurrentRewardIndex];

        // Shows progress against the current tier, e.g. 3 friends toward a tier of 5 reads 3/5.
        UILabel_FriendNumValue.text = FriendDataManager.Instance.nFriendCount.ToString() + "/" + cfg.ConditionValue;
        UILabel_FriendNumPrizeButtonLabel.text = cfg.ConditionValue + "名好友奖励";

        // The claim button is lit and clickable only when the friend count meets the tier and
        // IsRewardFinish is false; otherwise the button and the reward icon are drawn black and
        // the collider is off.
        bool bIsRewardUnfinish = FriendDataManager.Instance.nFriendCount >= cfg.ConditionValue && !FriendDataManager.Instance.IsRewardFinish;

        UISprite_GetFriendNumPrizeButton.color = bIsRewardUnfinish ? Color.white : Color.black;
        UISprite_GetFriendNumPrizeButton.GetComponent<BoxCollider>().enabled = bIsRewardUnfinish;
        UISprite_FriendNumPrizeIcon.color = bIsRewardUnfinish ? Color.white : Color.black;
        Cfg_ItemConfig itemDataCfg;
        // If the item has no config, the icon keeps its previous sprite.
        if (ConfigData.Instance.ItemConfigDic.TryGetValue(cfg.RewardItemId, out itemDataCfg))
        {
            UISprite_FriendNumPrizeIcon.spriteName = itemDataCfg.ItemIcon;
        }
        UILabel_FriendNumPrizeNum.text = cfg.RewardItemNum.ToString();

        NGUITools.SetActive(UILabel_NotFriendTips.gameObject, FriendDataManager.Instance.FriendDataList.Count <= 0);
    }
}
