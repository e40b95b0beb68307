/*
 * Shows the friend leaderboard. OpenUI requests the friend list over the network, and its callback
 * fills the player's own rank and score labels and the three top-rank slots from RankDataMgr's
 * friend data. UpdateUI reads MyFriendRankData directly rather than the list passed to it. The
 * add-friend button requests the friend list again, then either opens the Friend page and calls
 * Show(2) on it, or shows a retry dialog on failure.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendRankUI : RankBaseUI
{
    [SerializeField]
    protected UILabel mMyRankLab;

    [SerializeField]
    protected UILabel mMyScoreLab;
    
    [SerializeField]
    protected List<RankItem> mRankItems;

    [SerializeField]
    private RankItem[] mLastSeasonTop3;

    public override void UpdateUI<T>(List<T> dataList)
    {
        // Only the player's own friend-rank entry is drawn here; the ranked entries reach the
        // screen through UpdateTop3Score.
        UpdateMyRankUI(RankDataMgr.s_Instance.MyFriendRankData);
    }

    private void UpdateTop3Score()
    {
        for (var i = 0; i < mLastSeasonTop3.Length; ++i)
        {
            // Slot i shows rank i+1, so slot 0 is rank 1; data is null when no entry has that rank
            // and is passed to Setup as it is.
            var data = this.getSpecialRankDataByRank(i + 1);
            this.mLastSeasonTop3[i].Setup(data);
        }
    }

    public void OnClickAddFriend()
    {
        FriendSysNetwork.Instance.RequestFriendList((success) =>
          {
              if (success == true)
              {
                  UIManager.Open(UIPage.Friend, () => { UIManager.Get<FriendUIMgr>(UIPage.Friend).Show(2); });
              }
              else
              {
                  DialogPage.Show(DialogState.Yes, "网络异常，请重试", "提示");
              }
          });
    }

    /// <summary>
    /// Linear scan returning the first entry whose rank equals rankId, or null if none matches.
    /// </summary>
    private FriendRankData getSpecialRankDataByRank(int rankId)
    {
        var list = RankDataMgr.s_Instance.FriendRankDataList;
        for (var i = 0; i < list.Count; ++i)
        {
            if (list[i].rank == rankId)
            {
                return list[i];
            }
        }

        return null;
    }

    private void UpdateMyRankUI(RankData data)
    {
        if (null == data)
        {
            mMyRankLab.text = "未上榜";
            mMyScoreLab.text = "0";
        }
        else
        {
            // A rank of 0 shows the same unranked text as null data; otherwise rank 7 becomes "7".
            var label = (data.rank == 0) ? "未上榜" : data.rank + string.Empty;
            mMyRankLab.text = label;

            mMyScoreLab.text = data.score.ToString();
        }
    }

    public override void OpenUI()
    {
        FriendSysNetwork.Instance.RequestFriendList((obj) =>
          {
              this.UpdateUI(RankDataMgr.s_Instance.FriendRankDataList);
              // This callback ignores its result flag and runs the same way whether or not the
              // request succeeded, using whatever friend data RankDataMgr holds at that moment.
              this.UpdateTop3Score();
          });
    }
}
