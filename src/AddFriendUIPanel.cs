/*
 * Drives the add-friend panel, which offers an ID search through an input dialog and a list of
 * nearby strangers. A search opens InputDialogPage with a non-empty check and sends the typed ID
 * to FriendSysNetwork.Search. On result code 0 it closes the input dialog, stores the result in
 * AddFriendDialog.CurrentFriendData and pops AddFriendDialog. OpenUI asks for nearby players and
 * waits for the "UPDATE_NEARBY_INFO" event, whose handler rebuilds the item grid from
 * FriendDataManager's stranger list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class AddFriendUIPanel : AddFriendContainerDetail
{

    private FriendItemUI m_kSourceItem;

    void Awake()
    {
        base.Init();
        // Template for every row in the nearby list; each row is a copy of this prefab placed
        // under UIGrid_FriendItemGrid.
        m_kSourceItem = Resources.Load<FriendItemUI>("Prefabs/UI/Friend/FriendItem");
        UIEventListener.Get(UISprite_AddButton.gameObject).onClick = OnClickAdd;
    }

    void OnClickAdd(GameObject go)
    {
        DsTrack.Click(DlogSceneName.FriendOperation, DlogButtonName.ClickSearchId, string.Empty);
        InputDialogPage.Show(DialogState.Yes | DialogState.Close, string.Empty, "搜索ID", 20, delegate(string arg1, Action<bool, string> arg2)
        {
            // Validator reply: an empty ID keeps the dialog open with an error tip, and any other
            // text lets the submit delegate below run with it.
            if (string.IsNullOrEmpty(arg1))
            {
                if (arg2 != null)
                {
                    arg2(false, "玩家ID不能为空");
                }
            }
            else
            {
                if (arg2 != null)
                {
                    arg2(true, string.Empty);
                }
            }
        }, delegate(string obj)
        {
            FriendSysNetwork.Instance.Search(obj, delegate(FriendData kData, int errorCode)
            {
                switch (errorCode)
                {
                    // Every non-zero code leaves the input dialog open and shows a tip in it so
                    // the player can retype. 3101 has its own message, and other codes show
                    // "Error:" followed by the number.
                    case 3101:
                        UIManager.Get<InputDialogPage>(UIPop.InputDialogPage).SetWrongTips("玩家ID不正确，请重试");
                        break;
                    case 0:
                        UIManager.UnPop(
                            UIManager.Get<InputDialogPage>(UIPop.InputDialogPage),
                            delegate()
                            {
                                // The result's userId is overwritten with the typed ID, which
                                // AddFriendDialog later passes to Invite.
                                kData.userId = obj;
                                AddFriendDialog.CurrentFriendData = kData;
                                UIManager.Pop(UIPop.AddFriendDialog, null);
                                DsTrack.Click(DlogSceneName.FriendOperation, DlogButtonName.SearchSuccess, string.Empty);
                            }, true);
                        break;
                    default:
                        UIManager.Get<InputDialogPage>(UIPop.InputDialogPage).SetWrongTips("Error:" + errorCode);
                        break;
                }
            });
        });
    }

    /// <summary>
    /// Row components kept across refreshes and handed to UIUpdateItemUtility for reuse.
    /// </summary>
    List<FriendItemUI> mFriendItemList = new List<FriendItemUI>();
    public void OpenUI()
    {
        SkyNet.GetNearByInfo(20);
        // Removing the handler before adding it keeps repeated OpenUI calls from leaving more than
        // one registration.
        EventDispatcher.GameWorld.UnRegist("UPDATE_NEARBY_INFO", OnGetResultSuccess);
        EventDispatcher.GameWorld.Regist("UPDATE_NEARBY_INFO", OnGetResultSuccess);
    }

    object OnGetResultSuccess(params object[] objs)
    {
        FriendDataManager.Instance.SetStrangerDataList(SingleTon<NearByInfo>.Instance.serverSearchUserInfo.mServerUserData);
        var listData = FriendDataManager.Instance.StrangerDataList;
        UIUpdateItemUtility.UpdateItem<FriendNearData, FriendItemUI>(listData, mFriendItemList, this.m_kSourceItem.gameObject, this.UIGrid_FriendItemGrid.transform, this.UIGrid_FriendItemGrid);
        // The empty-list tip is shown only when the stranger list has no entries.
        NGUITools.SetActive(this.UILabel_NotFriendTips.gameObject, listData.Count <= 0);
        return null;
    }
}
