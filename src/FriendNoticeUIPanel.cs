/*
 * Shows the received friend invites as FriendItemUI rows cloned from a prefab loaded in Awake. A
 * clear button clears them on the server and then redraws the list through OpenUI, which shows the
 * clear button only when invites remain and a tip when none do.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendNoticeUIPanel : FriendNoticeContainerDetail {

    private FriendItemUI m_kSourceItem;
    private List<FriendItemUI> mFriendItemList = new List<FriendItemUI>();

    // Use this for initialization
    void Awake()
    {
        Init();
        m_kSourceItem = Resources.Load<FriendItemUI>("Prefabs/UI/Friend/FriendItem");
        UIEventListener.Get(UISprite_ClearButton.gameObject).onClick = OnClickClearButton;
    }


    void OnClickClearButton(GameObject go)
    {
        // OpenUI is the completion callback, so the list redraws only after the clear calls back.
        FriendSysNetwork.Instance.ClearInvited(OpenUI);
        DsTrack.Click(DlogSceneName.FriendOperation, DlogButtonName.ClearFriendNotice);
    }

    public void OpenUI()
    {
        List<FriendInviteData> kInviteList = FriendDataManager.Instance.InvitedDataList;
        UIUpdateItemUtility.UpdateItem(kInviteList, mFriendItemList, m_kSourceItem.gameObject, UIGrid_FriendItemGrid.transform, UIGrid_FriendItemGrid);

        NGUITools.SetActive(UILabel_NotFriendTips.gameObject, kInviteList.Count <= 0);
        NGUITools.SetActive(UISprite_ClearButton.gameObject, kInviteList.Count > 0);
    }
}
