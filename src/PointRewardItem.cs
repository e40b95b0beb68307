/*
 * Sets up one point-shop reward cell from a Cfg_PointShopConfig entry; PointShopPage creates and
 * initialises one cell per config row.
 */
using UnityEngine;

public class PointRewardItem : PointRewardItemUIDetail
{
    Cfg_PointShopConfig config;
    public void Init(Cfg_PointShopConfig config)
    {
        this.Init();
        
        this.config = config;
        UILabel_NumLabel.gameObject.SetActive(false);
        UILabel_RewardName.gameObject.SetActive(false);
        UILabel_RewardName.text = config.Name;
        UILabel_ExchangeLabel.gameObject.SetActive(false);
        UISprite_RewardIcon.spriteName = config.Icon;
        UISprite_RewardIcon.MakePixelPerfect();

        string price = config.Cost.ToString();
        // Costs of 100000 or more are shown in units of 10000 with a 万 suffix, so 250000 becomes
        // "25万", while 99999 stays "99999".
        if (config.Cost >= 100000)
        {
            price = (config.Cost / 10000f) + "万";
        }
        UILabel_ExchangeLabel.text = price;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
    }
}
