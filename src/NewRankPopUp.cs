/*
 * Popup leaderboard that fills a grid with up to 20 rows plus a footer row for the local player.
 * After the base open completes, it draws the player row, shows a loading tip and calls
 * RankNetwork.ReqRankList. The callback sets a network-lost text on the tip, then rebuilds the
 * rows and the player row. InitRankInfo shows that tip only when no rank-1 entry exists. Rows are
 * matched by rank number in NormalRankDataList, and existing grid children are reused; a new one
 * is cloned from the template only when GetChild returns null for that index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewRankPopUp : NewRankPopUpDetail
{
    /// <summary>
    /// Only ranks 1 through 20 are looked up, however many entries the list holds.
    /// </summary>
    private const int MAX_SHOW_RANK_ITEM = 20;
    [SerializeField]
    private NewRankItem m_kRankItem;
    private NewRankItem[] mRankList;

    public override int BaseUISettingState
    {
        // Both setting flags are combined with a bitwise OR.
        get { return BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask; }
    }

    public override void Init()
    {
        base.Init();

        // The close handler is attached only when the close sprite is assigned.
        if (UISprite_CloseButton != null)
        {
            AddUIClickEvent(UISprite_CloseButton.gameObject, this.OnClickClose);
        }
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, delegate
        {
            InitHostRankInfo();
            UIGrid_RankGrid.Reposition();

            UILabel_Tips.text = "正在读取排行信息";
            //请求前50
            RankNetwork.s_Instance.ReqRankList(0, 50, 1, delegate(bool haveNet)
            {
                // This text is set whatever haveNet says; InitRankInfo then decides visibility, so
                // it stays hidden whenever rank 1 was loaded.
                UILabel_Tips.text = "网络丢失，排行榜跑到异次元去了~";
                InitRankInfo();
                InitHostRankInfo();
            }, true, true);
        });
    }

    /// <summary>
    /// Row j shows rank j+1, looked up with GetSpecialRankDataByRank.
    /// </summary>
    private void InitRankInfo()
    {
        for (int j = 0; j < MAX_SHOW_RANK_ITEM; j++)
        {
            RankData Data = GetSpecialRankDataByRank(j + 1);
            NewRankItem kRankItem = null;
            // Reuses grid child j when present, otherwise clones m_kRankItem under the grid, so
            // repeated calls do not stack duplicate rows.
            if (UIGrid_RankGrid.GetChild(j) != null)
            {
                kRankItem = UIGrid_RankGrid.GetChild(j).GetComponent<NewRankItem>();
            }
            else
            {
                kRankItem = NGUITools.AddChild(UIGrid_RankGrid.gameObject, this.m_kRankItem.gameObject).GetComponent<NewRankItem>();
            }

            if (kRankItem != null)
            {
                if (Data != null)
                {
                    // The score string goes into the row's player-ID parameter, so the ID label
                    // displays the score.
                    kRankItem.SetRankItem(Data.score.ToString(), Data.nick, Data.rank, Data.role);
                }

                //记录不为空，就设置为显示
                NGUITools.SetActive(kRankItem.gameObject, Data == null ? false : true);
            }

            //第0条记录为空，就设置为显示提示
            if (j == 0)
            {
                NGUITools.SetActive(UILabel_Tips.gameObject, Data == null ? true : false);
            }
        }

        // Repositions after the visibility changes so hidden rows leave no gaps.
        UIGrid_RankGrid.Reposition();
    }

    private void InitHostRankInfo()
    {
        // The ID label shows the locally saved highest score; the name comes from UserInfoManager.
        UILabel_RankItemIDLab.text = GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore.ToString();
        UILabel_RankItemNameLab.text = UserInfoManager.NickName.ToString();

        //根据当前选中的角色，更新头像图片
        Cfg_CharacterConfig charConfig = null;
        // The head sprite follows the currently selected character through character config, then
        // item config; on a failed lookup it keeps its old sprite.
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, out charConfig))
        {
            Cfg_ItemConfig itemConfig = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(charConfig.ItemId, out itemConfig))
            {
                UISprite_RankItemHead.spriteName = itemConfig.ItemIcon;
            }
        }

        // Ranks 1–3 get a medal sprite, other ranks (including 0) print as numbers, and a missing
        // entry prints "0".
        RankData hostRankData = RankDataMgr.s_Instance.MyRankData;
        if (hostRankData != null)
        {
            int rank = hostRankData.rank;
            if (rank > 0 && rank <= 3)
            {
                UISprite_RankItemIcon.spriteName = "UI_ranking_NO" + rank.ToString() + "_icon";
                NGUITools.SetActive(UILabel_RankItemRankLab.gameObject, false);
                NGUITools.SetActive(UISprite_RankItemIcon.gameObject, true);
            }
            else
            {
                UILabel_RankItemRankLab.text = rank.ToString();
                NGUITools.SetActive(UISprite_RankItemIcon.gameObject, false);
                NGUITools.SetActive(UILabel_RankItemRankLab.gameObject, true);
            }
        }
        else
        {
            UILabel_RankItemRankLab.text = "0";
            NGUITools.SetActive(UISprite_RankItemIcon.gameObject, false);
            NGUITools.SetActive(UILabel_RankItemRankLab.gameObject, true);
        }
    }

    private void OnClickClose(GameObject go)
    {
        // Both the close button and OnEscape end in NormalClose; OnEscape runs the base handling
        // first.
        NormalClose();
    }

    public override void OnEscape()
    {
        base.OnEscape();
        NormalClose();
    }

    /// <summary>
    /// 根据数据返回指定RankItem的数据
    /// </summary>
    /// <param name="rankId">当然排名</param>
    /// <returns></returns>
    private RankData GetSpecialRankDataByRank(int rankId)
    {
        // Linear scan of NormalRankDataList returning the first matching entry, or null when none
        // has that rank.
        List<RankData> list = RankDataMgr.s_Instance.NormalRankDataList;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].rank == rankId)
            {
                return list[i];
            }
        }
        return null;
    }
}
