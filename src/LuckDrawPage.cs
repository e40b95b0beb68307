using System;
using System.Text;
using UnityEngine;

/// <summary>
/// A draw wheel of the points shop: Show(n) shows wheel n (1 to 3) of the data LuckDrawMgr last
/// received, its cost in dragon coins and its prizes, with the player's dragon coins. The close
/// button and the back key go back to the page it was opened from.
/// </summary>
public class LuckDrawPage : BasePageUI
{
    [SerializeField]
    private UILabel m_kDragonCoinLabel;

    [SerializeField]
    private UILabel m_kCostLabel;

    [SerializeField]
    private UILabel m_kPrizeLabel;

    [SerializeField]
    private UISprite m_kCloseButton;

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask;
        }
    }

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(m_kCloseButton.gameObject, OnClickClose);
    }

    /// <summary>
    /// Shows wheel iIndex (1-based); nothing is shown before LuckDrawMgr has data or for a wheel it
    /// does not have.
    /// </summary>
    public void Show(int iIndex)
    {
        CircleData kCircleData = SingleTon<LuckDrawMgr>.Instance.mCircleData;
        if (kCircleData == null || iIndex < 1 || iIndex > kCircleData.mCircleConfigList.Length)
        {
            return;
        }
        CircleConfig kConfig = kCircleData.mCircleConfigList[iIndex - 1];

        m_kDragonCoinLabel.text = PVPManager.SaveData.DragonCoin.ToString();
        m_kCostLabel.text = kConfig.cost.ToString();

        // One prize a line, "name xcount"; an item missing from the config shows its id.
        StringBuilder kPrizes = new StringBuilder();
        for (int i = 0; i < kConfig.mCircleItemList.Length; i++)
        {
            CircleItem kItem = kConfig.mCircleItemList[i];
            Cfg_ItemConfig kItemConfig;
            string strName = ConfigData.Instance.ItemConfigDic.TryGetValue(kItem.reward, out kItemConfig) ? kItemConfig.ItemName : kItem.reward.ToString();
            if (i > 0)
            {
                kPrizes.Append("\n");
            }
            kPrizes.Append(strName).Append(" x").Append(kItem.count);
        }
        m_kPrizeLabel.text = kPrizes.ToString();
    }

    private void OnClickClose()
    {
        UIManager.OpenPrePage();
    }

    public override void OnEscape()
    {
        base.OnEscape();
        UIManager.OpenPrePage();
    }
}
