/*
 * Shows one character property as a row with a 17-segment bar and an upgrade button. The bar shows
 * the current level, the pet bonus and the remaining capacity. The button state depends on whether
 * the owned upgrade items cover the next level's cost. CharacterPage calls InitProperty once,
 * which binds the config and registers for UPDATE_ITEM and UPGRADE_CHARACTER, and then calls
 * OnUpdateInfo with the shown character id. A paid upgrade deducts items through
 * PlayerItemManager, raises the level by one in UpgradeStatus and dispatches UPGRADE_CHARACTER,
 * which redraws every row for its stored id.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterPropertyItem : PropertyItemDetail
{

    private Cfg_PropConfig m_kPropConfig;
    private List<UISprite> m_arrBarItems;
    /// <summary>
    /// Parallel to m_arrBarItems: entry i is the Animation on bar i.
    /// </summary>
    private List<Animation> m_arrAnimation = new List<Animation>();    //升级动画
    /// <summary>
    /// Item consumed by upgrades. It stays null if UpgradeCostItem is not in ItemConfigDic, and
    /// both UpdateButtonState and the upgrade click read its ID.
    /// </summary>
    private Cfg_ItemConfig m_kLevelUpItem;
    /// <summary>
    /// Set by OnUpdateInfo and reused by event-driven redraws, which therefore use id 0 until
    /// OnUpdateInfo has run.
    /// </summary>
    private int CurCharacterID;
    /// <summary>
    /// Working copy of the level that OnUpdateInfo counts down while it fills the bars.
    /// </summary>
    private int iCurrentCharacterLevel;

    /// <summary>
    /// Shown in place of the upgrade button when the owned items fall short of the cost; it only
    /// opens an information dialog.
    /// </summary>
    private void OnClickCannotUpLevelButton(GameObject go)
    {
        DialogPage.Show(DialogState.Yes, "开启任意宝箱即可获得该物品，快去开启宝箱升级属性变得更强大吧！", "提示", null, "确定", "取消", false);
    }

    private void OnClickCanUpLevelButton(GameObject go)
    {
        int currentLevel = CharacterUtil.GetCharacterPropertyLevel(CurCharacterID, m_kPropConfig.CharaacterPropIndex);
        int maxLevel = CharacterUtil.GetCharacterPropertyMaxLevel(CurCharacterID, m_kPropConfig.CharaacterPropIndex);
        if (currentLevel <= maxLevel)
        {
            // The cost grows by 10 per level, so level 0 costs 20 and level 3 costs 50, matching
            // the label set in UpdateButtonState.
            int levelUpValue = 20 + currentLevel * 10;
            // UpgradeStatus receives whether the deduction succeeded, and the level changes only
            // in that case.
            PlayerItemManager.MinusItem(m_kLevelUpItem.ID, levelUpValue, true, false, FlowReason.UpgradeCharacter, UpgradeStatus, COMMERCIAL_BUY_SCENE.UpgradeCharacter_Not_Enough);
        }
        // The click is tracked whether or not an upgrade was attempted.
        DsTrack.Click(DlogSceneName.CharacterPageLevelUp, m_kLevelUpItem.ID.ToString(), CurCharacterID.ToString());
    }

    private void UpgradeStatus(bool success)
    {
        if (success)
        {
            // Raises the property by one level. The event fires only if CharacterUtil reports that
            // the upgrade was applied, and it redraws every row and updates the page's characters.
            bool isSucess = CharacterUtil.UpgradeCharacter(CurCharacterID, m_kPropConfig.CharaacterPropIndex, 1);
            if (isSucess)
            {
                EventDispatcher.GameWorld.DispatchEvent("UPGRADE_CHARACTER");
            }
        }
    }

    public void InitProperty(Cfg_PropConfig kPropConfig)
    {
        m_kPropConfig = kPropConfig;
        UISprite_PropertyIcon.spriteName = kPropConfig.PropIcon;
        UILabel_PropertyTips.text = kPropConfig.PropName + "持续时间";

        m_kLevelUpItem = null;
        if (ConfigData.Instance.ItemConfigDic.TryGetValue(kPropConfig.UpgradeCostItem, out m_kLevelUpItem))
        {
            UISprite_CostIcon.spriteName = m_kLevelUpItem.ItemIcon;
        }

        UIEventListener.Get(UISprite_CannotUpLevelButton.gameObject).onClick = OnClickCannotUpLevelButton;
        UIEventListener.Get(UISprite_CanUpLevelButton.gameObject).onClick = OnClickCanUpLevelButton;

        // Each row registers its own listeners, and OnDestroy removes both.
        EventDispatcher.GameWorld.Regist("UPDATE_ITEM", OnUpdateScreen);
        EventDispatcher.GameWorld.Regist("UPGRADE_CHARACTER", OnUpdateScreen);
    }

    object OnUpdateScreen(params object[] objs)
    {
        OnUpdateInfo(CurCharacterID);
        return null;
    }

    public void OnUpdateInfo(int iCharacterId)
    {
        CurCharacterID = iCharacterId;
        iCurrentCharacterLevel = CharacterUtil.GetCharacterPropertyLevel(iCharacterId, m_kPropConfig.CharaacterPropIndex);
        int iAddLevel = PetUtil.GetAddPropAttribute(GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId, m_kPropConfig.PropType);
        int iMaxLevel = CharacterUtil.GetCharacterPropertyMaxLevel(iCharacterId, m_kPropConfig.CharaacterPropIndex);

        NGUITools.SetActive(UILabel_PetAddiveTips.gameObject, iAddLevel > 0);

        UpdateButtonState(iCurrentCharacterLevel, iMaxLevel);
        // Bars and their Animations are gathered on the first call only, and both lists keep the
        // same order, Item1 to Item17.
        if (m_arrBarItems == null)
        {
            m_arrBarItems = new List<UISprite>();
            m_arrBarItems.Add(UISprite_Item1);
            var t = UISprite_Item1.GetComponent<Animation>();
            m_arrAnimation.Add(t);
            m_arrBarItems.Add(UISprite_Item2);
            var t2 = UISprite_Item2.GetComponent<Animation>();
            m_arrAnimation.Add(t2);
            m_arrBarItems.Add(UISprite_Item3);
            var t3 = UISprite_Item3.GetComponent<Animation>();
            m_arrAnimation.Add(t3);
            m_arrBarItems.Add(UISprite_Item4);
            var t4 = UISprite_Item4.GetComponent<Animation>();
            m_arrAnimation.Add(t4);
            m_arrBarItems.Add(UISprite_Item5);
            var t5 = UISprite_Item5.GetComponent<Animation>();
            m_arrAnimation.Add(t5);
            m_arrBarItems.Add(UISprite_Item6);
            var t6 = UISprite_Item6.GetComponent<Animation>();
            m_arrAnimation.Add(t6);
            m_arrBarItems.Add(UISprite_Item7);
            var t7 = UISprite_Item7.GetComponent<Animation>();
            m_arrAnimation.Add(t7);
            m_arrBarItems.Add(UISprite_Item8);
            var t8 = UISprite_Item8.GetComponent<Animation>();
            m_arrAnimation.Add(t8);
            m_arrBarItems.Add(UISprite_Item9);
            var t9 = UISprite_Item9.GetComponent<Animation>();
            m_arrAnimation.Add(t9);
            m_arrBarItems.Add(UISprite_Item10);
            var t10 = UISprite_Item10.GetComponent<Animation>();
            m_arrAnimation.Add(t10);
            m_arrBarItems.Add(UISprite_Item11);
            var t11 = UISprite_Item11.GetComponent<Animation>();
            m_arrAnimation.Add(t11);
            m_arrBarItems.Add(UISprite_Item12);
            var t12 = UISprite_Item12.GetComponent<Animation>();
            m_arrAnimation.Add(t12);
            m_arrBarItems.Add(UISprite_Item13);
            var t13 = UISprite_Item13.GetComponent<Animation>();
            m_arrAnimation.Add(t13);
            m_arrBarItems.Add(UISprite_Item14);
            var t14 = UISprite_Item14.GetComponent<Animation>();
            m_arrAnimation.Add(t14);
            m_arrBarItems.Add(UISprite_Item15);
            var t15 = UISprite_Item15.GetComponent<Animation>();
            m_arrAnimation.Add(t15);
            m_arrBarItems.Add(UISprite_Item16);
            var t16 = UISprite_Item16.GetComponent<Animation>();
            m_arrAnimation.Add(t16);
            m_arrBarItems.Add(UISprite_Item17);
            var t17 = UISprite_Item17.GetComponent<Animation>();
            m_arrAnimation.Add(t17);
        }

        // Bars up to the max level plus the pet bonus stay visible, and any later bars are hidden.
        int iTotalAlpha = iMaxLevel + iAddLevel;

        // Fills the bars in order: the current level with sprite A, then the pet bonus with sprite
        // B, then background up to the total. For example, level 3, bonus 2 and max 10 give bars
        // 1-3 A, 4-5 B, 6-12 background and 13-17 hidden.
        for (int i = 1; i <= m_arrBarItems.Count; ++i)
        {
            if (iCurrentCharacterLevel > 0)
            {
                iCurrentCharacterLevel--;
                // Plays the animation only when a bar changes into a level bar, so redraws do not
                // replay it on bars that were already filled.
                if (m_arrBarItems[i - 1].spriteName != "UI_role_list_addition_A")
                {
                    m_arrAnimation[i - 1].Play();
                }
                m_arrBarItems[i - 1].spriteName = "UI_role_list_addition_A";
                NGUITools.SetActive(m_arrBarItems[i - 1].gameObject, true);
            }
            else if (iAddLevel > 0)
            {
                iAddLevel--;
                m_arrBarItems[i - 1].spriteName = "UI_role_list_addition_B";
                NGUITools.SetActive(m_arrBarItems[i - 1].gameObject, true);
            }
            else if (i <= iTotalAlpha)
            {
                m_arrBarItems[i - 1].spriteName = "UI_role_list_addition_bg";
                NGUITools.SetActive(m_arrBarItems[i - 1].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_arrBarItems[i - 1].gameObject, false);
            }
        }
    }

    /// <summary>
    /// At or above the max level, shows the check icon and hides the cost and both buttons.
    /// Otherwise shows the cost and exactly one button, chosen by whether the owned items cover it:
    /// 40 owned at level 3 (cost 50) shows the cannot-upgrade button.
    /// </summary>
    void UpdateButtonState(int iCurrentLevel, int iMaxLevel)
    {
        if (iCurrentLevel >= iMaxLevel)
        {
            NGUITools.SetActive(UISprite_CheckIcon.gameObject, true);
            NGUITools.SetActive(UISprite_CannotUpLevelButton.gameObject, false);
            NGUITools.SetActive(UISprite_CanUpLevelButton.gameObject, false);
            NGUITools.SetActive(UISprite_CostIcon.gameObject, false);
            NGUITools.SetActive(UILabel_OwnNum.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(UILabel_OwnNum.gameObject, true);
            NGUITools.SetActive(UISprite_CostIcon.gameObject, true);
            NGUITools.SetActive(UISprite_CheckIcon.gameObject, false);

            int ownNum = PlayerItemManager.getItemNumById(m_kLevelUpItem.ID);
            int levelUpValue = 20 + iCurrentLevel * 10;
            UILabel_CannotUpCostValue.text = levelUpValue.ToString();
            UILabel_CanUpCostValue.text = levelUpValue.ToString();
            UILabel_OwnNum.text = "你有" + ownNum;
            NGUITools.SetActive(UISprite_CanUpLevelButton.gameObject, ownNum >= levelUpValue);
            NGUITools.SetActive(UISprite_CannotUpLevelButton.gameObject, !(ownNum >= levelUpValue));
        }
    }

    void OnDestroy()
    {
        EventDispatcher.GameWorld.UnRegist("UPDATE_ITEM", OnUpdateScreen);
        EventDispatcher.GameWorld.UnRegist("UPGRADE_CHARACTER", OnUpdateScreen);
    }
}
