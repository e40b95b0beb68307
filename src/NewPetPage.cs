/*
 * Drives the pet page. It holds one current pet id and fills the panel from that pet's config and
 * the save data: name, select or unlock button, stars, skill level rows and prop rows. It also
 * handles paging, selecting, unlocking and upgrading. Paging hands the carousel move to NewGamePet
 * and refreshes only in the move's completion callback, so the panel updates after the models
 * settle. Open takes the current id from the saved selection and refreshes once the base open
 * completes. Skill and prop rows come from two pools whose counters are reset on each refresh, so
 * rows are reused rather than recreated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewPetPage : NewPetPageDetail
{
    [SerializeField]
    TweenScale SelectButtonAnim;
    [SerializeField]
    TweenScale UnlockButtonAnim;
    [SerializeField]
    GameObject SkillContainer;
    [SerializeField]
    GameObject SkillContent;
    [SerializeField]
    GameObject AdditionContent;
    [SerializeField]
    GameObject LevelUpButton;

    [SerializeField]
    UISprite[] PetStars;

    /// <summary>
    /// Every refresh and button handler looks the config up through this id, so it must be a key of
    /// PetConfigDic.
    /// </summary>
    int m_iCurrentPetId;
    /// <summary>
    /// The count field beside each pool says how many rows the current refresh has handed out; rows
    /// past that count are hidden.
    /// </summary>
    List<NewPetSkillLevelUpItem> SkillLevelUpItems = new List<NewPetSkillLevelUpItem>();
    int SkillLevelUpItemsCount;
    List<NewPetSkillAdditionItem> SkillAdditionItems = new List<NewPetSkillAdditionItem>();
    int SkillAdditionItemsCount;

    #region NewPetPage
    /// <summary>
    /// Calling the skill tab handler directly at the end makes the skill content the default view.
    /// </summary>
    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UISprite_LeftPageButton.gameObject, OnClickLeftButton);
        AddUIClickEvent(UISprite_RightPageButton.gameObject, OnClickRightButton);
        AddUIClickEvent(UIButton_SelectButton.gameObject, OnClickSelectButton);
        AddUIClickEvent(UIButton_UnlockButton.gameObject, OnClickUnLockButton);
        AddUIClickEvent(UIToggle_SkillButton.gameObject, OnClickSkillButton);
        AddUIClickEvent(UIToggle_AdditionButton.gameObject, OnClickAdditionButton);
        AddUIClickEvent(UIButtonScale_LevelUpButton.gameObject, OnClickLevelUpButton);

        OnClickSkillButton(null);
    }

    /// <summary>
    /// The selection is persisted before the pet scene is told. The refresh then switches the
    /// button to its disabled selected state.
    /// </summary>
    void OnClickSelectButton(GameObject go)
    {
        GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId = m_iCurrentPetId;
        GDM.Save(SAVE_DATA_TYPE.PetSaveData);
        NewGamePet.Instance.OnSelcetPet();
        UpdateInfoByPetId();
    }

    /// <summary>
    /// The page refreshes only when the callback reports success; on failure the unlock button
    /// stays as it was.
    /// </summary>
    void OnClickUnLockButton(GameObject go)
    {
        PetUtil.RequestUnLockPet(m_iCurrentPetId, FlowReason.BuyPet,delegate(bool obj) {
            if(obj)
            {
                UpdateInfoByPetId();
            }
        },COMMERCIAL_BUY_SCENE.Pet_Page_Buy_Pet);
    }

    /// <summary>
    /// Steps to the previous pet in PetConfigList, wrapping from first to last. With 5 pets, index
    /// 0 goes to 4 and index 3 goes to 2.
    /// </summary>
    void OnClickLeftButton()
    {
        int Index = PetUtil.GetIndex(m_iCurrentPetId);

        // In the else branch Index - 1 is already in range, so the wrap comes from the zero case
        // alone.
        int NewIndex = Index == 0 ? (ConfigData.Instance.PetConfigList.Count - 1) : ((Index - 1) % ConfigData.Instance.PetConfigList.Count);

        Cfg_PetConfig kNewPetConfig = ConfigData.Instance.PetConfigList[NewIndex];

        if(kNewPetConfig != null)
        {
            m_iCurrentPetId = kNewPetConfig.ID;
            // The flag stays raised for the whole carousel move and is lowered in the completion
            // callback, just before the refresh and show animation.
            m_bStopUIEvent = true;
            // Passing false brings the left neighbour to the centre, which matches stepping to the
            // previous entry.
            NewGamePet.Instance.Move(false,delegate
            {
                m_bStopUIEvent = false;
                UpdateInfoByPetId();
                playShowAni();
            });
        }
    }

    /// <summary>
    /// Steps to the next pet, wrapping through the modulo; with 5 pets, index 4 goes to 0. Passing
    /// true brings the right neighbour to the centre.
    /// </summary>
    void OnClickRightButton()
    {
        int Index = PetUtil.GetIndex(m_iCurrentPetId);

        int NewIndex = (Index + 1) % ConfigData.Instance.PetConfigList.Count;

        Cfg_PetConfig kNewPetConfig = ConfigData.Instance.PetConfigList[NewIndex];

        if (kNewPetConfig != null)
        {
            m_iCurrentPetId = kNewPetConfig.ID;
            m_bStopUIEvent = true;
            NewGamePet.Instance.Move(true, delegate
            {
                m_bStopUIEvent = false;
                UpdateInfoByPetId();
                playShowAni();
            });
        }
    }

    public void playShowAni()
    {
        NewGamePet.Instance.OnPlayShowAni();
    }

    void OnClickSkillButton(GameObject go)
    {
        SkillContent.SetActive(true);
        AdditionContent.SetActive(false);
    }

    void OnClickAdditionButton(GameObject go)
    {
        SkillContent.SetActive(false);
        AdditionContent.SetActive(true);
    }

    /// <summary>
    /// Entry k of LevelUpType and LevelUpNum is the price from level k to k + 1, and the maximum
    /// level is the length of LevelUpType. UpdateSkillLevelItem hides this button once the pet is
    /// full or locked.
    /// </summary>
    void OnClickLevelUpButton(GameObject go)
    {
        Cfg_PetConfig kConfig = ConfigData.Instance.PetConfigDic[m_iCurrentPetId];
        int CurrentLevel = PetUtil.GetPetStrengLevel(m_iCurrentPetId);
        Cfg_ItemConfig ItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(kConfig.LevelUpType[CurrentLevel]);
        int Id = ItemConfig.ID;
        int LevelUpNum = kConfig.LevelUpNum[CurrentLevel];
        int MaxLevel = kConfig.LevelUpType.Count;
        if(CurrentLevel < MaxLevel)
        {
            PlayerItemManager.MinusItem(Id, LevelUpNum, true, false, FlowReason.UpgradeBuilding, UpgradeState, COMMERCIAL_BUY_SCENE.UpgradePetSkill);
        }

    }

    /// <summary>
    /// Called with the result of the item deduction. Only a success raises the level; it then
    /// redraws the skill and prop rows and notifies the pet scene.
    /// </summary>
    void UpgradeState(bool isSuccess)
    {
        if (isSuccess)
        {
            PetUtil.UpgradePetOneLevel(m_iCurrentPetId);
            UpdateSkillInfo();
            OnUpgradePet();
        }
    }

    void OnUpgradePet()
    {
        NewGamePet.Instance.OnUpgradePet();
    }

    /// <summary>
    /// Widgets are hidden before the base open so they don't show stale data. The refresh, the
    /// caller's callback and carousel generation all wait until the open finishes.
    /// </summary>
    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        SingletonOnAwake<CameraController>.Instance.StartTweenUICamera(true);
        SkillContainer.SetActive(false);
        UITexture_PlayerHightLight.gameObject.SetActive(true);
        UISprite_PetNameContainer.gameObject.SetActive(false);
        UISprite_AlreadySelect.gameObject.SetActive(false);
        UIButton_UnlockButton.gameObject.SetActive(false);
        UIButton_SelectButton.gameObject.SetActive(false);
        m_iCurrentPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
        int Index = PetUtil.GetIndex(m_iCurrentPetId);
        base.Open(bShowOpenAnimation, delegate()
        {
            UpdateInfoByPetId();
            if (kOnOpenSuccess != null)
            {
                kOnOpenSuccess();
            }
            NewGamePet.Instance.GenerateAllPetForPetPage();
        });

        DsTrack.Click(DlogSceneName.PetPage, DlogButtonName.OpenPetPage);
    }

    /// <summary>
    /// Mirrors Open: it hides the same widgets, tweens the camera back and clears the carousel
    /// before the base close.
    /// </summary>
    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        UISprite_AlreadySelect.gameObject.SetActive(false);
        UIButton_SelectButton.gameObject.SetActive(false);
        UIButton_UnlockButton.gameObject.SetActive(false);
        UITexture_PlayerHightLight.gameObject.SetActive(false);
        UISprite_PetNameContainer.gameObject.SetActive(false);
        SingletonOnAwake<CameraController>.Instance.StartTweenUICameraBack(true);
        NewGamePet.Instance.ClearAllPetForPetPage();
        base.Close(bShowCloseAnimation,kOnCloseSuccess);
    }


    /// <summary>
    /// Three button states: unlocked and selected, unlocked and not selected, or locked with its
    /// unlock price.
    /// </summary>
    public void UpdateInfoByPetId()
    {
        SkillContainer.SetActive(true);
        UISprite_PetNameContainer.gameObject.SetActive(true);
        Cfg_PetConfig PetConfig = ConfigData.Instance.PetConfigDic[m_iCurrentPetId];
        ConfigData.Instance.PetConfigDic.TryGetValue(m_iCurrentPetId,out PetConfig);
        UILabel_PetName.text = PetConfig.Name;
        // UpdateSkillLevelItem overwrites this text with current/max. The text stays only when the
        // pet has no skills and that method returns early.
        UILabel_LevelValue.text = "1/30";
        int Index = PetUtil.GetIndex(m_iCurrentPetId);

        // All three button widgets are hidden first, so each branch only turns on the one it
        // needs.
        UISprite_AlreadySelect.gameObject.SetActive(false);
        UIButton_UnlockButton.gameObject.SetActive(false);
        UIButton_SelectButton.gameObject.SetActive(false);
        // The select button's scale tween is replayed from the start. The button is disabled with
        // the selected label when this pet is already the saved selection.
        if(PetUtil.IsPetUnLocked(m_iCurrentPetId))
        {
            if (GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId == m_iCurrentPetId)
            {
                UIButton_SelectButton.gameObject.SetActive(true);
                SelectButtonAnim.ResetToBeginning();
                SelectButtonAnim.PlayForward();
                UIButton_SelectButton.isEnabled = false;
                UILabel_SelectLabel.text = "已选";
                UISprite_AlreadySelect.gameObject.SetActive(true);
            }
            else
            {
                UIButton_SelectButton.gameObject.SetActive(true);
                SelectButtonAnim.ResetToBeginning();
                SelectButtonAnim.PlayForward();
                UIButton_SelectButton.isEnabled = true;
                UILabel_SelectLabel.text = "选择";
            }
        }
        else
        {
            UIButton_UnlockButton.gameObject.SetActive(true);
            UnlockButtonAnim.ResetToBeginning();
            UnlockButtonAnim.PlayForward();

            if (PetConfig != null)
            {
                // Real-money pets read UnLockValue as a product config id and show one price
                // label. Other currencies show an icon and the UnLockValue amount.
                if (PetConfig.UnLockType == CurrencyType.RMB)
                {
                    UILabel_RMBUnlockLabel.gameObject.SetActive(true);
                    UILabel_UnlockCost.gameObject.SetActive(false);
                    UISprite_CostItem.gameObject.SetActive(false);
                    Cfg_ProductInfoConfig pkC = null;
                    if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(PetConfig.UnLockValue, out pkC))
                    {
                        string strPirce = PriceDisplayMgr.GetProductButtonContent(pkC.ID);
                        // An empty display string falls back to text built from the product's
                        // CostPrice.
                        if (string.IsNullOrEmpty(strPirce))
                        {
                            UILabel_RMBUnlockLabel.text = "龙兽召唤\n" + pkC.CostPrice + "元购买";
                        }
                        else
                        {
                            UILabel_RMBUnlockLabel.text = strPirce;
                        }
                        DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), COMMERCIAL_BUY_SCENE.Character_Page_BuyCharacter.ToString(), pkC.ID.ToString(), pkC.CostPrice.ToString());
                    }
                    else
                    {
                        // When no product matches UnLockValue, an error is logged and a fixed
                        // price text is shown.
                        Debug.LogError("人民币购买的宠物表配置的UnLockValue需要是ProductConfigId");
                        UILabel_RMBUnlockLabel.text = "龙兽召唤\n" + "28元购买";
                    }
                }
                else
                {
					UILabel_RMBUnlockLabel.gameObject.SetActive(false);
					UILabel_UnlockCost.gameObject.SetActive(true);
					UISprite_CostItem.gameObject.SetActive(true);
                    // The sprite name is the currency enum name, so the atlas needs a sprite named
                    // after each unlock currency.
                    UISprite_CostItem.spriteName = PetConfig.UnLockType.ToString();
                    UILabel_UnlockCost.text = PetConfig.UnLockValue.ToString();
                }
            }
        }

        UpdateSkillInfo();
    }

    /// <summary>
    /// Both counters go back to 0 so the pools are reused from index 0; without this, every refresh
    /// would append new rows.
    /// </summary>
    void UpdateSkillInfo()
    {
        SkillLevelUpItemsCount = 0;
        SkillAdditionItemsCount = 0;
        UpdateSkillLevelItem();
        UpdateSkillAdditionItem();
    }

    void UpdateSkillLevelItem()
    {
        Cfg_PetConfig kConfig = ConfigData.Instance.PetConfigDic[m_iCurrentPetId];

        // A pet without skills returns before the stars, level label and rows are touched, so
        // their previous contents stay.
        if (kConfig.SkillId == null || kConfig.SkillId.Count == 0)
        {
            Debug.LogError("宠物Id："+m_iCurrentPetId+"找不到技能");
            return;
        }
        int SkillId = kConfig.SkillId[0];

        int MaxLevel = kConfig.LevelUpType.Count;

        int CurrentLevel = PetUtil.GetPetStrengLevel(m_iCurrentPetId);

        // Levels run from 0 to MaxLevel, and a pet at MaxLevel has no next value.
        bool isFull = MaxLevel <= CurrentLevel;

        bool isPetUnlock = PetUtil.IsPetUnLocked(m_iCurrentPetId);

        Cfg_PetSkillConfig kSkillConfig = ConfigData.Instance.PetSkillConfigDic[SkillId];

        //设置星星显示
        int Star = kConfig.Star;
        // Star counts half steps. Star i shows while Star / 2 > i, and an odd Star makes the last
        // shown star use the empty sprite. With Star = 5, stars 0 to 2 show and 2.5 - 0.5 = 2
        // marks star 2. With Star = 4, stars 0 and 1 show full, since 1.5 never equals an index.
        for (int i = 0; i < PetStars.Length; ++i)
        {
            bool isShow = Star / 2.0f > i;
            PetStars[i].gameObject.SetActive(isShow);
            if(isShow)
            {
                bool isEmpty =  Star / 2.0f - 0.5f == i;
                PetStars[i].spriteName = isEmpty ? UISpriteName.UI_pet_star_empty : UISpriteName.UI_pet_star_full;
            }
        }
        UIGrid_Star.Reposition();

        // The three icon layers add suffixes 3, 2 and 1 to the pet's IconName.
        UISprite_SkillIconBottom.spriteName = kConfig.IconName + "3";
        UISprite_SkillIconMid.spriteName = kConfig.IconName + "2";
        UISprite_SkillIconTop.spriteName = kConfig.IconName + "1";
        UILabel_SkillName.text = kConfig.SkillInfoTitle;
        UILabel_SkillTips.text = kConfig.SkillInfo;

        UILabel_LevelValue.text = CurrentLevel + "/" + MaxLevel;

        // Shown only for an unlocked pet below its maximum level. The cost currency and amount
        // come from the entries at the current level.
        if (!isFull &&isPetUnlock)
        {
            LevelUpButton.SetActive(true);
            Cfg_ItemConfig ItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(kConfig.LevelUpType[CurrentLevel]);
            UISprite_CurrencyType.spriteName = ItemConfig.ItemIcon;
            int ownNum = PlayerItemManager.getCurrentItemNumByType(ItemConfig.ItemType);
            UILabel_CurrencyNum.text = kConfig.LevelUpNum[CurrentLevel].ToString();
            // Colours and button sprite are green when the owned amount covers the cost and orange
            // otherwise.
            bool isEnough = ownNum >= kConfig.LevelUpNum[CurrentLevel];
            UILabel_CurrencyNum.color = isEnough ? new Color32(0x2b, 0x78, 0x03, 0xff) : new Color32(0xd5, 0x42, 0x00, 0xff);
            UILabel_LevelUp.color = isEnough ? new Color32(0x2b, 0x78, 0x03, 0xff): new Color32(0xd5, 0x42, 0x00, 0xff);
            UISprite_LevelUpButtonIcon.spriteName = isEnough ? UISpriteName.UI_role_green_btn : UISpriteName.UI_role_orange_btn;
        }
        else
        {
            LevelUpButton.SetActive(false);
        }

        List<int> PetSkillIds = kConfig.SkillId;
        // SkillParam is indexed by level, so it needs MaxLevel + 1 entries. With three level-up
        // entries at level 2, a row reads SkillParam[2] and SkillParam[3]. At level 3 the next
        // value is 0 and the row is marked full.
        for (int i = 0; i < PetSkillIds.Count; ++i)
		{
			Cfg_PetSkillConfig PetSkillConfig = ConfigData.Instance.PetSkillConfigDic[PetSkillIds[i]];
            if(PetSkillConfig.SkillParam != null && PetSkillConfig.SkillParam.Count > 0)
            {
                NewPetSkillLevelUpItem Item = GetSkillLevelUpItem();
                float CurrentValue = PetSkillConfig.SkillParam[CurrentLevel];
                float NextValue = !isFull ? PetSkillConfig.SkillParam[CurrentLevel + 1] : 0;
                Item.Refresh(PetSkillConfig.SkillLevelTips, CurrentValue, NextValue, isFull);
            }
        }

        // The energy row appears only when Energy[0] is non-zero, and it reads Energy by level
        // like SkillParam.
        bool isEnergyShow = kConfig.Energy[0] != 0;

        if(isEnergyShow)
        {
            NewPetSkillLevelUpItem Item = GetSkillLevelUpItem();
            float CurrentValue = kConfig.Energy[CurrentLevel];
            float NextValue = !isFull ? kConfig.Energy[CurrentLevel + 1] : 0;
            Item.Refresh("能量消耗", CurrentValue, NextValue, isFull);
        }

        // Hides rows left over from a pet with more rows; a pool of 4 with 2 handed out hides rows
        // 2 and 3.
        if (SkillLevelUpItemsCount < SkillLevelUpItems.Count)
        {
            for (int i = SkillLevelUpItemsCount; i < SkillLevelUpItems.Count; ++i)
            {
                NGUITools.SetActive(SkillLevelUpItems[i].gameObject, false);
            }
        }
        UIGrid_LevelUpGrid.repositionNow = true;
    }

    void UpdateSkillAdditionItem()
    {
        Cfg_PetConfig kConfig = ConfigData.Instance.PetConfigDic[m_iCurrentPetId];
		foreach (var item in kConfig.PropDic)
        {
            // GetSkillAdditionItem doesn't activate rows, so activation is done here.
            NewPetSkillAdditionItem Item = GetSkillAdditionItem();
            NGUITools.SetActive(Item.gameObject,true);
            Cfg_PropConfig PropConfig = PropUtil.GetPropConfigByPropType(item.Key);
            Item.Refresh(PropConfig,kConfig,item.Key);
        }

        if (SkillAdditionItemsCount < SkillAdditionItems.Count)
        {
            for (int i = SkillAdditionItemsCount; i < SkillAdditionItems.Count; ++i)
            {
                NGUITools.SetActive(SkillAdditionItems[i].gameObject, false);
            }
        }
        UITable_AdditionTable.Reposition();
    }

	/// <summary>
	/// Reuses the pooled row at the counter when one exists. Otherwise it copies the template under
	/// the grid and adds it to the pool. It then activates the row and advances the counter, so
	/// successive calls walk the pool in order.
	/// </summary>
	NewPetSkillLevelUpItem GetSkillLevelUpItem()
	{
        NewPetSkillLevelUpItem Item;
        if (SkillLevelUpItems.Count > SkillLevelUpItemsCount)
        {
            Item = SkillLevelUpItems[SkillLevelUpItemsCount];
        }
        else
        {
            GameObject ItemObj = NGUITools.AddChild(UIGrid_LevelUpGrid.gameObject, NewPetSkillLevelUpItem_item.gameObject);
            Item = ItemObj.GetComponent<NewPetSkillLevelUpItem>();
            UIGrid_LevelUpGrid.AddChild(ItemObj.transform);
            SkillLevelUpItems.Add(Item);
        }

        NGUITools.SetActive(Item.gameObject,true);

        ++SkillLevelUpItemsCount;

        return Item;
	}
    /// <summary>
    /// Same pooling as GetSkillLevelUpItem, but rows are parented to the table and left for the
    /// caller to activate.
    /// </summary>
    NewPetSkillAdditionItem GetSkillAdditionItem()
	{
        NewPetSkillAdditionItem Item;
        if (SkillAdditionItems.Count > SkillAdditionItemsCount)
        {
            Item = SkillAdditionItems[SkillAdditionItemsCount];
        }
        else
        {
            GameObject ItemObj = NGUITools.AddChild(UITable_AdditionTable.gameObject, NewPetSkillAdditionItem_item.gameObject);
            Item = ItemObj.GetComponent<NewPetSkillAdditionItem>();
            SkillAdditionItems.Add(Item);
        }

        ++SkillAdditionItemsCount;
        return Item;
    }

    /// <summary>
    /// Both back paths reopen the main page, and only while CanClick is true.
    /// </summary>
    public override void OnShopTopBackButtonClick()
    {
        if (CanClick)
        {
            UIManager.Open(global::UIPage.MainPage);
        }
    }


    public override void OnEscape()
    {
        if (CanClick)
        {
            UIManager.Open(global::UIPage.MainPage);
        }
    }


	public override int BaseUISettingState
	{
		get
		{
			return BASE_UI_SETTING_STATE.ShowTopShopUI;
		}
	}
    #endregion
}
