/*
 * Draws one leaderboard row. SetRankItem writes the ID and name labels, shows a medal sprite for
 * ranks 1–3 or a number label otherwise, and sets the head sprite by looking the role up in the
 * character config and then its item's icon.
 */
using UnityEngine;

public class NewRankItem : MonoBehaviour
{
    [SerializeField]
    private UILabel UILabel_PlayerName;
    [SerializeField]
    private UILabel UILabel_PlayerID;
    [SerializeField]
    private UILabel UILabel_RankNum;
    [SerializeField]
    private UISprite UISprite_RankIcon;   
    [SerializeField]
    private UISprite UISprite_Head;

    /// <summary>
    /// 设置排行榜Item中的文字和图片
    /// </summary>
    /// <param name="playerId"></param>
    /// <param name="playerName"></param>
    /// <param name="rankNum"></param>
    /// <param name="role"></param>
    public void SetRankItem(string playerId, string playerName, int rankNum, int role)
    {
        UILabel_PlayerID.text = playerId;
        UILabel_PlayerName.text = playerName;
        // Rank 2 gives sprite "UI_ranking_NO2_icon"; the number label is hidden so only one of the
        // two is visible.
        if (rankNum > 0 && rankNum <= 3)
        {
            UISprite_RankIcon.spriteName = "UI_ranking_NO" + rankNum.ToString() + "_icon";
            NGUITools.SetActive(UISprite_RankIcon.gameObject, true);
            NGUITools.SetActive(UILabel_RankNum.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(UISprite_RankIcon.gameObject, false);
            // Ranks of 0 or below also land here and print as numbers; only values above 9999999
            // show the unranked text.
            UILabel_RankNum.text = rankNum <= 9999999 ? rankNum.ToString() : "未上榜";
            NGUITools.SetActive(UILabel_RankNum.gameObject, true);
        }
        Cfg_CharacterConfig charConfig = null;
        // If either config lookup fails, the head sprite keeps its previous name, so a reused row
        // can show an earlier head.
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(role, out charConfig))
        {
            Cfg_ItemConfig itemConfig = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(charConfig.ItemId, out itemConfig))
            {
                UISprite_Head.spriteName = itemConfig.ItemIcon;
            }
        }        
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
