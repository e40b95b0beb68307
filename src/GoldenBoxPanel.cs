/*
 * Drives the golden box card: it decides which button to show and what happens when either is
 * pressed. Awake picks the golden box config. OnShow chooses between an open button with an owned
 * count and a buy button with the price, and overrides to the open button while the one-time free
 * golden box is still available. Both buttons share OnClickBuy, which tries the free box, then an
 * owned box, then a currency purchase. On each path it shows the prize on the MysteryBoxPage and
 * records the golden and general box-open achievements.
 */
using UnityEngine;

/// <summary>
/// 金色宝箱面板
/// </summary>
public class GoldenBoxPanel : GoldenMysteryBoxDetail
{
    /// <summary>
    /// 宝箱配置文件
    /// </summary>
    private Cfg_BoxConfig m_kGoldenConfig;

    /// <summary>
    /// 开始的时候获取宝箱的配置数据
    /// </summary>
    private void Awake()
    {
        // Takes the first config whose BoxType is Golden; its ID, BuyCurrencyType and
        // BuyCurrencyValue feed every opening and price display below.
        for (int i = 0; i < ConfigData.Instance.BoxConfigList.Count; i++)
        {
            if (ConfigData.Instance.BoxConfigList[i].BoxType == BOX_TYPE.Golden)
            {
                m_kGoldenConfig = ConfigData.Instance.BoxConfigList[i];
                break;
            }
        }

        Init();

        InitEvent();
    }

    /**************************************************************************/
    /*Params                                                                  */
    /**************************************************************************/
    #region Event
    /// <summary>
    /// 事件初始化
    /// </summary>
    private void InitEvent()
    {
        // Both buttons route to the same handler, so the handler, not the clicked button, chooses
        // between free, owned and paid opening.
        UIEventListener.Get(UISprite_BuyButton.gameObject).onClick = OnClickBuy;
        UIEventListener.Get(UISprite_OpenButton.gameObject).onClick = OnClickBuy;
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    private void OnClickBuy(GameObject go)
    {
        //触发宝箱免费
        if (!GDM.getSaveAbleData<BoxSaveData>().HasOpenFreeGoldMysteryBox && GDM.getSaveAbleData<GameData>().GetTimeWithInstallApp() > 0)
        {
            // First path is the one-time free box, used when HasOpenFreeGoldMysteryBox is false
            // and GetTimeWithInstallApp is positive; it leaves OwnGoldenBoxNum untouched.
            UIManager.Get<MysteryBoxPage>(UIPage.MysteryBoxPage).ShowPrize(m_kGoldenConfig.ID, true);
            DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.GoldenBoxOpenButton);
            //完成成就
            AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_GoldBox);
            AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_Box);
            GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);

            // The flag is set and saved after the prize is shown. The return skips the owned and
            // paid paths, so one click opens one box.
            GDM.getSaveAbleData<BoxSaveData>().HasOpenFreeGoldMysteryBox = true;
            GDM.Save(SAVE_DATA_TYPE.BoxSaveData);
            return;
        }

        // Second path: with OwnGoldenBoxNum above zero, one box is consumed and saved before the
        // prize shows, so 3 becomes 2.
        if(GDM.getSaveAbleData<BoxSaveData>().OwnGoldenBoxNum > 0)
        {
            // 每次开启之后消耗一个金宝箱
            GDM.getSaveAbleData<BoxSaveData>().OwnGoldenBoxNum = GDM.getSaveAbleData<BoxSaveData>().OwnGoldenBoxNum - 1;
            GDM.Save(SAVE_DATA_TYPE.BoxSaveData);
            UIManager.Get<MysteryBoxPage>(UIPage.MysteryBoxPage).ShowPrize(m_kGoldenConfig.ID, true);
            DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.GoldenBoxOpenButton);
            //完成成就
            AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_GoldBox);
            AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_Box);
            GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);
        }
        else
        {
            // Third path: nothing is owned, so the price is charged in the currency item mapped
            // from BuyCurrencyType.
            Cfg_ItemConfig kItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(m_kGoldenConfig.BuyCurrencyType);

            PlayerItemManager.MinusItem(
        kItemConfig.ID,
        m_kGoldenConfig.BuyCurrencyValue,
        true,
        false,
        FlowReason.BuyGoldenBox,
        (bool obj) =>
        {
            // The prize and achievements happen only when MinusItem reports success through this
            // callback; otherwise nothing opens.
            if (obj)
            {
                DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.GoldenBoxButtonSuccess);
                UIManager.Get<MysteryBoxPage>(UIPage.MysteryBoxPage).ShowPrize(m_kGoldenConfig.ID, true);
                //完成成就
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_GoldBox);
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_Box);
                GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);
            }
        }, COMMERCIAL_BUY_SCENE.BuyBox);

            // This purchase click is logged after the MinusItem call whatever its outcome, while
            // GoldenBoxButtonSuccess is logged only inside the success callback.
            DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.GoldenBoxButton);
        }
    }
    #endregion

    /**************************************************************************/
    /*Function                                                                */
    /**************************************************************************/
    #region Function

    /// <summary>
    /// 当大厅界面被显示
    /// </summary>
    public void OnShow()
    {
        // 根据拥有的数量显示按钮
        if (GDM.getSaveAbleData<BoxSaveData>().OwnGoldenBoxNum > 0)
        {
            // With boxes owned, the open button shows with the count; for example, 2 owned gives
            // "x2".
            NGUITools.SetActive(UISprite_OpenButton.gameObject, true);
            NGUITools.SetActive(UISprite_BuyButton.gameObject, false);
            UILabel_OwnNum.text = "x" + GDM.getSaveAbleData<BoxSaveData>().OwnGoldenBoxNum;
        }
        else
        {
            UILabel_OwnNum.text = string.Empty;
            NGUITools.SetActive(UISprite_OpenButton.gameObject, false);
            NGUITools.SetActive(UISprite_BuyButton.gameObject, true);

            // With none owned, the label is cleared and the buy button shows the currency icon and
            // the price from the config.
            Cfg_ItemConfig kItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(m_kGoldenConfig.BuyCurrencyType);
            UISprite_PriceIcon.spriteName = kItemConfig.ItemIcon;
            UILabel_PriceValue.text = m_kGoldenConfig.BuyCurrencyValue.ToString();
        }

        // 免费宝箱透传
        if (!GDM.getSaveAbleData<BoxSaveData>().HasOpenFreeGoldMysteryBox && GDM.getSaveAbleData<GameData>().GetTimeWithInstallApp() > 0)
        {
            // This check runs after the owned/buy choice, so the free box condition overrides it
            // and shows the open button even with none owned. The label keeps whatever the branch
            // above set.
            NGUITools.SetActive(UISprite_OpenButton.gameObject, true);
            NGUITools.SetActive(UISprite_BuyButton.gameObject, false);
        }

        // The tips label stays visible until the free golden box has been opened, whatever
        // GetTimeWithInstallApp returns.
        NGUITools.SetActive(UILabel_SecondDayTips.gameObject, !GDM.getSaveAbleData<BoxSaveData>().HasOpenFreeGoldMysteryBox);
    }
    #endregion
}
