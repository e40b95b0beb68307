using UnityEngine;

/// <summary>
/// One row of a ranking tab: place (a medal for 1 to 3), name, score and the character's head.
/// Set up with a RankData (or FriendRankData); null data hides the row.
/// </summary>
public class RankItem : MonoBehaviour, IUtilityItem
{
    [SerializeField]
    private UILabel mRankLab;
    [SerializeField]
    private UISprite mRankIcon;
    [SerializeField]
    private UILabel mNameLab;
    [SerializeField]
    private UILabel mScoreLab;
    [SerializeField]
    private UISprite mHeadIcon;

    public void Setup<D>(D data)
    {
        RankData kData = data as RankData;
        if (kData == null)
        {
            CloseSelf();
            return;
        }
        gameObject.SetActive(true);

        bool bMedal = kData.rank > 0 && kData.rank <= 3;
        if (bMedal)
        {
            mRankIcon.spriteName = "UI_ranking_NO" + kData.rank + "_icon";
        }
        NGUITools.SetActive(mRankIcon.gameObject, bMedal);
        NGUITools.SetActive(mRankLab.gameObject, !bMedal);
        mRankLab.text = kData.rank > 0 ? kData.rank.ToString() : "未上榜";
        mNameLab.text = kData.nick;
        mScoreLab.text = kData.score.ToString();

        Cfg_CharacterConfig kCharConfig = null;
        Cfg_ItemConfig kItemConfig = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(kData.role, out kCharConfig)
            && ConfigData.Instance.ItemConfigDic.TryGetValue(kCharConfig.ItemId, out kItemConfig))
        {
            mHeadIcon.spriteName = kItemConfig.ItemIcon;
        }
    }

    public void CloseSelf()
    {
        gameObject.SetActive(false);
    }
}
