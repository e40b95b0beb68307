using System.Text;
using UnityEngine;

/// <summary>
/// One pending recharge reward in the mail list: the product it came from, its rewards, and a get
/// button that asks for the phone number the reward goes to (RechargeInputPhonePop).
/// </summary>
public class MailItemUI : MonoBehaviour, IUtilityItem
{
    [SerializeField]
    private UILabel m_kTitleLabel;

    [SerializeField]
    private UILabel m_kContentLabel;

    [SerializeField]
    private UISprite m_kGetButton;

    private RechargeAwardConfig m_kConfig;

    void Awake()
    {
        UIEventListener.Get(m_kGetButton.gameObject).onClick = OnClickGet;
    }

    public void Setup<D>(D data)
    {
        gameObject.SetActive(true);
        m_kConfig = data as RechargeAwardConfig;

        Cfg_ProductInfoConfig kProductConfig = Cfg_ProductInfoConfig.GetProductInfoById(m_kConfig.productId);
        m_kTitleLabel.text = kProductConfig != null ? kProductConfig.ProductName : m_kConfig.productId.ToString();

        // Each reward reads "name xcount", one a line; an item missing from the config shows its id.
        StringBuilder kContent = new StringBuilder();
        if (m_kConfig.RewardList != null)
        {
            for (int i = 0; i < m_kConfig.RewardList.Length; i++)
            {
                RechargeAwardItem kItem = m_kConfig.RewardList[i];
                Cfg_ItemConfig kItemConfig;
                string strName = ConfigData.Instance.ItemConfigDic.TryGetValue(kItem.rewardId, out kItemConfig) ? kItemConfig.ItemName : kItem.rewardId.ToString();
                if (i > 0)
                {
                    kContent.Append("\n");
                }
                kContent.Append(strName).Append(" x").Append(kItem.rewardNum);
            }
        }
        m_kContentLabel.text = kContent.ToString();
    }

    public void CloseSelf()
    {
        gameObject.SetActive(false);
    }

    private void OnClickGet(GameObject go)
    {
        RechargeAwardConfig kConfig = m_kConfig;
        UIManager.Pop(UIPop.RechargeInputPhonePop, delegate()
        {
            UIManager.Get<RechargeInputPhonePop>(UIPop.RechargeInputPhonePop).Show(kConfig);
        });
    }
}
