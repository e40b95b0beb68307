/*
 * Fills one row of a ranking list with score, name, a rank badge or number, a head icon and a
 * multiplier label, then colors the row for the local player or for others. SetRankItem writes
 * every field and ends by calling SetShowEffect, which for the local player also replaces the name
 * just written with the stored nickname.
 */
using UnityEngine;

public class GradingRankItemUI : MonoBehaviour
{
	[SerializeField]
	private UILabel UILabel_PlayerName;

	[SerializeField]
	private UILabel UILabel_PlayerScore;

	[SerializeField]
	private UILabel UILabel_RankNum;

	[SerializeField]
	private UISprite UISprite_RankIcon;

	[SerializeField]
	private UISprite UISprite_Head;

	[SerializeField]
	private UILabel UILabel_ScoreMultipleNum;

	[SerializeField]
	private UISprite UISprite_RankItemBg;

	private static Color mySelfColor = new Color(0.953f, 0.945f, 0.859f);

	private static Color commonColor = new Color(0f, 0.4235f, 0.651f);

	private static Color commonNumColor = new Color(0.9215f, 0.435f, 0.047f);

	public void SetRankItem(string playerScore, string playerName, int rankNum, int role, int multipleNum = 1, bool bMyself = false)
	{
		this.UILabel_PlayerScore.text = playerScore;
		this.UILabel_PlayerName.text = playerName;
		// Ranks 1 to 3 show a sprite built from the rank and hide the number label; for example,
		// rank 2 uses "UI_ranking_NO2_icon".
		if (rankNum > 0 && rankNum <= 3)
		{
			this.UISprite_RankIcon.spriteName = "UI_ranking_NO" + rankNum.ToString() + "_icon";
			NGUITools.SetActive(this.UISprite_RankIcon.gameObject, true);
			NGUITools.SetActive(this.UILabel_RankNum.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(this.UISprite_RankIcon.gameObject, false);
			// Ranks above 9999999 show the unranked text instead of digits; zero and negative
			// ranks also land in this branch and print as plain numbers.
			this.UILabel_RankNum.text = ((rankNum <= 9999999) ? rankNum.ToString() : "未上榜");
			NGUITools.SetActive(this.UILabel_RankNum.gameObject, true);
		}
		Cfg_CharacterConfig cfg_CharacterConfig = null;
		// If the role or its item id is not found in the config tables, the head sprite keeps its
		// previous sprite name.
		if (ConfigData.Instance.CharacterConfigDic.TryGetValue(role, out cfg_CharacterConfig))
		{
			Cfg_ItemConfig cfg_ItemConfig = null;
			if (ConfigData.Instance.ItemConfigDic.TryGetValue(cfg_CharacterConfig.ItemId, out cfg_ItemConfig))
			{
				this.UISprite_Head.spriteName = cfg_ItemConfig.ItemIcon;
			}
		}
		// The multiplier is shown with a leading star; for example, multipleNum 3 gives "*3".
		this.UILabel_ScoreMultipleNum.text = "*" + multipleNum;
		this.SetShowEffect(bMyself);
	}

	private void SetShowEffect(bool bMyself)
	{
		if (bMyself)
		{
			this.UILabel_PlayerName.color = GradingRankItemUI.mySelfColor;
			this.UILabel_PlayerScore.color = GradingRankItemUI.mySelfColor;
			this.UILabel_RankNum.color = GradingRankItemUI.mySelfColor;
			this.UISprite_RankItemBg.spriteName = "UI_ranking_list_me_bg";
			this.UILabel_PlayerName.text = UserInfoManager.NickName;
		}
		else
		{
			this.UILabel_PlayerName.color = GradingRankItemUI.commonColor;
			this.UILabel_PlayerScore.color = GradingRankItemUI.commonNumColor;
			this.UILabel_RankNum.color = GradingRankItemUI.commonColor;
			this.UISprite_RankItemBg.spriteName = "UI_ranking_list_bg";
		}
	}
}
