/*
 * Renders one row of the friend lists and runs the actions offered on it. Setup binds a data
 * object, fills the avatar and labels, and chooses the visible buttons by the kind of data: an
 * invite row shows only the agree button, a nearby row only the add button, and any other row
 * shows either the delete button or a status-driven prize control. The click handlers act on the
 * bound friend's userId through FriendSysNetwork. Delete and accept refetch the friend list and
 * reopen the friend page on a chosen tab, while a prize claim is recorded in saved local data.
 * Both UpdateButton overloads share the delete-mode flag, which SwitchDeleButtonState flips.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendItemUI : FriendItemDetail, IUtilityItem
{

    /// <summary>
    /// Bound by Setup, and null when the data is not a FriendData; the click handlers read its
    /// userId, status and rewardCount.
    /// </summary>
    private FriendData m_kCurrentFriendData = null;
    /// <summary>
    /// Whether the row is in delete mode; UpdateButton(bool) stores it and SwitchDeleButtonState
    /// reads it to flip the mode.
    /// </summary>
    private bool m_bShowingDeleteButton = false;

	// Use this for initialization
	void Awake () {
        Init();
        // Each of the four buttons gets a single handler; which of them is visible is decided
        // later by Setup and UpdateButton.
        UIEventListener.Get(UISprite_DeleteFriend.gameObject).onClick = DeleteFriend;
        UIEventListener.Get(UISprite_GetPrizeButton.gameObject).onClick = GetPrizeButton;
        UIEventListener.Get(UISprite_AgreeFriend.gameObject).onClick = OnAgreeFriend;
        UIEventListener.Get(UISprite_AddFriend.gameObject).onClick = OnAddFriend;
	}

    public void OnAddFriend(GameObject go)
    {
        // The confirmation dialog appears only from the invite callback, while the click is
        // tracked immediately after the request is sent.
        FriendSysNetwork.Instance.Invite(m_kCurrentFriendData.userId, () =>
        {
            DialogPage.Show(DialogState.Yes, "成功发送添加好友请求!", "提示", null, "确定", "取消", false);
        });
        DsTrack.Click(DlogSceneName.FriendOperation, DlogButtonName.AddNearFriend);
    }

    public void DeleteFriend(GameObject go)
    {

        // Nothing is sent until the player confirms; obj is true for the yes choice.
        DialogPage.Show(DialogState.Yes | DialogState.No, "是否确定删除这名好友？", "提示", delegate(bool obj)
            {
                if (obj)
                {
                    DsTrack.Click(DlogSceneName.FriendOperation, DlogButtonName.DeleteFriend);
                    // After the delete the friend list is refetched, and only if that succeeds is
                    // the friend page reopened on tab 1, the my-friends tab.
                    FriendSysNetwork.Instance.DeleteFriend(m_kCurrentFriendData.userId, delegate()
                    {
                        //刷新数据
                        FriendSysNetwork.Instance.RequestFriendList(delegate(bool success)
                        {
                            if (success)
                            {
                                UIManager.Open(UIPage.Friend, delegate()
                                {
                                    UIManager.Get<FriendUIMgr>(UIPage.Friend).Show(1);
                                });
                            }
                        });
                    });
                }
            });


    }

    public void GetPrizeButton(GameObject go)
    {
        // The status check makes the claim one-shot: the status is set to AlreadyGettedReward
        // below, so a second click does nothing.
        if (m_kCurrentFriendData != null && m_kCurrentFriendData.status == (int)FriendStatus.CanGetReward)
        {
            //发放奖励
            List<KeyValuePair<int, int>> prizeMapper = new List<KeyValuePair<int, int>>();
            // Pays gold equal to the friend's rewardCount; e.g. a rewardCount of 50 grants 50 of
            // the gold currency item.
            prizeMapper.Add(new KeyValuePair<int, int>(CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Gold).ID, m_kCurrentFriendData.rewardCount));
            PlayerItemManager.AddItemsByRewardList(prizeMapper, FlowReason.GetFriendRunPrize, true, false, null);

            // The claim time and the friend's userId are written into FriendLocalData before
            // GDM.Save writes that data out.
            GDM.getSaveAbleData<FriendLocalData>().m_uiGetPrizeTimeStamp = ServerTime.Instance.CurrentTimeStamp;
            GDM.getSaveAbleData<FriendLocalData>().m_strAlreadyGotPrize.Add(m_kCurrentFriendData.userId);
            GDM.Save(SAVE_DATA_TYPE.FriendLocalData);

            // The local status changes before the redraw so UpdateButton shows the already-got
            // mark.
            m_kCurrentFriendData.status = (int)FriendStatus.AlreadyGettedReward;
            UpdateButton((int)FriendStatus.AlreadyGettedReward);
          
            DsTrack.Click(DlogSceneName.FriendOperation, DlogButtonName.GetFriendRunPrize);
        }
    }

    public void OnAgreeFriend(GameObject go)
    {
        // On accept the friend list is refetched, and on success the friend page reopens on tab 3,
        // the notice tab.
        FriendSysNetwork.Instance.AcceptInvited(m_kCurrentFriendData.userId, delegate()
        {
            //刷新数据
            FriendSysNetwork.Instance.RequestFriendList(delegate(bool success)
            {
                if (success)
                {
                    UIManager.Open(UIPage.Friend, delegate()
                    {
                        UIManager.Get<FriendUIMgr>(UIPage.Friend).Show(3);
                    });
                }
            });
            // Tracked inside the accept callback, so only after AcceptInvited calls back.
            DsTrack.Click(DlogSceneName.FriendOperation, DlogButtonName.AgreeFriend);
        });
    }

    public void Setup<D>(D data)
    {
        // The row is activated first, even when data turns out not to be a FriendData.
        NGUITools.SetActive(this.gameObject, true);
        FriendData info = data as FriendData;
        m_kCurrentFriendData = info;
        // With null info only the bound data is cleared; labels and buttons keep whatever an
        // earlier Setup left.
        if (info != null)
        {
            // An empty or missing avatar URL falls back to the local DefaultIcon image.
            if (string.IsNullOrEmpty(info.headImg))
            {
                WebTextureSet.SetImage(UITexture_Texture.gameObject).InitWithLocal("DefaultIcon");
            }
            else
            {
                WebTextureSet.SetImage(UITexture_Texture.gameObject).Init(info.headImg);
            }
            UILabel_NickName.text = info.nick;
            UILabel_LastDayMeterValue.text = info.preDistance.ToString();
            UILabel_Location.text = info.location;
            UILabel_PrizeValue.text = info.rewardCount.ToString();

            //决定那些按钮显示
            if (data is FriendInviteData)
            {
                NGUITools.SetActive(UISprite_AgreeFriend.gameObject, true);
                NGUITools.SetActive(UISprite_DeleteFriend.gameObject, false);
                NGUITools.SetActive(UISprite_AlreadyGotPrize.gameObject, false);
                NGUITools.SetActive(UISprite_GetPrizeButton.gameObject, false);
                NGUITools.SetActive(UILabel_CannotGetPrize.gameObject, false);
                NGUITools.SetActive(UISprite_AddFriend.gameObject, false);
            }
            else if (data is FriendNearData)
            {
                NGUITools.SetActive(UISprite_AgreeFriend.gameObject, false);
                NGUITools.SetActive(UISprite_DeleteFriend.gameObject, false);
                NGUITools.SetActive(UISprite_AlreadyGotPrize.gameObject, false);
                NGUITools.SetActive(UISprite_GetPrizeButton.gameObject, false);
                NGUITools.SetActive(UILabel_CannotGetPrize.gameObject, false);
                NGUITools.SetActive(UISprite_AddFriend.gameObject, true);
            }
            else
            {
                // Any other FriendData leaves delete mode and shows the status-driven prize
                // control.
                UpdateButton(false);
            }
        }
    }

    /// <summary>
    /// Delete mode shows only the delete button; leaving it hands over to the status overload. Both
    /// branches hide the agree button.
    /// </summary>
    private void UpdateButton(bool bShowDelete)
    {
        m_bShowingDeleteButton = bShowDelete;
        NGUITools.SetActive(UISprite_AgreeFriend.gameObject, false);
        if (bShowDelete)
        {
            NGUITools.SetActive(UISprite_DeleteFriend.gameObject, true);
            NGUITools.SetActive(UISprite_AlreadyGotPrize.gameObject, false);
            NGUITools.SetActive(UISprite_GetPrizeButton.gameObject, false);
            NGUITools.SetActive(UILabel_CannotGetPrize.gameObject, false);
            NGUITools.SetActive(UISprite_AddFriend.gameObject, false);
        }
        else if (m_kCurrentFriendData != null)
        {
            UpdateButton(m_kCurrentFriendData.status);
        }
    }

    /// <summary>
    /// Hides every status-dependent control, then shows at most one per status; a status not listed
    /// leaves all of them hidden. The agree button is not touched here.
    /// </summary>
    private void UpdateButton(int iStatus)
    {
        NGUITools.SetActive(UISprite_DeleteFriend.gameObject, false);
        NGUITools.SetActive(UISprite_AlreadyGotPrize.gameObject, false);
        NGUITools.SetActive(UISprite_GetPrizeButton.gameObject, false);
        NGUITools.SetActive(UILabel_CannotGetPrize.gameObject, false);
        NGUITools.SetActive(UISprite_AddFriend.gameObject, false);

        switch (iStatus)
        {
            //今日未玩游戏
            case (int)FriendStatus.WithoutPlayGame:
                NGUITools.SetActive(UILabel_CannotGetPrize.gameObject, true);
                break;
            //可领取奖励
            case (int)FriendStatus.CanGetReward:
                // A claimable status with a zero or negative reward shows the cannot-get label
                // instead of the claim button.
                if (m_kCurrentFriendData.rewardCount <= 0)
                {
                    NGUITools.SetActive(UILabel_CannotGetPrize.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(UISprite_GetPrizeButton.gameObject, true);
                }
                break;
            //已领取
            case (int)FriendStatus.AlreadyGettedReward:
                NGUITools.SetActive(UISprite_AlreadyGotPrize.gameObject, true);
                break;
        }
    }


    public void SwitchDeleButtonState()
    {
        // Flips delete mode; turning it off redraws the row from the bound status.
        UpdateButton(!m_bShowingDeleteButton);
    }

    public void CloseSelf()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
}
