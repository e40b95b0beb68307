/*
 * Drives the character selection page: swipes or the arrow buttons step through the characters
 * that PlayerController shows, and each step ends in UpdateInfoByCharacterId. That method rebuilds
 * the name, star row, action buttons and property rows for m_iCurrentCharacterId. Init wires the
 * input handlers and builds one CharacterPropertyItem per configured property. Open picks the
 * starting character, registers the UPGRADE_CHARACTER listener and spawns the characters; Close
 * hides the widgets and unregisters that listener. Unlocking, selecting and the one-key upgrade
 * each change saved character data, then refresh the page through UpdateInfoByCharacterId.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterPage : CharacterPageDetail
{
    /// <summary>
    /// Product id used both to build the one-key upgrade price label and to look up the product
    /// that OnClickOneKeyUpgrade buys.
    /// </summary>
    private const int ONE_KEY_UPGRADE_PRODUCT_ID = 40028;

    /// <summary>
    /// Scale tweens that are reset and replayed each time UpdateInfoByCharacterId shows the
    /// matching button.
    /// </summary>
    [SerializeField]
    private TweenScale SelectButtonAnim;
    [SerializeField]
    private TweenScale UnlockButtonAnim;
    [SerializeField]
    private TweenScale OneKeyButtonAnim;

    /// <summary>
    /// Template row cloned by InitPropertyItem; the template itself is hidden and only its clones
    /// are shown.
    /// </summary>
    [SerializeField]
    private CharacterPropertyItem m_kSourceItem;
    [SerializeField]
    private UIGrid m_kGrid;
    /// <summary>
    /// Star sprites set by SetCharacterQuality, which always indexes the first five, so the array
    /// needs at least five entries.
    /// </summary>
    [SerializeField]
    private UISprite[] starArray;
    [SerializeField]
    private UIGrid starGrid;

    /// <summary>
    /// Id of the character on display, which can differ from the saved selection in
    /// CharacterSaveData until the select button copies it there.
    /// </summary>
    private int m_iCurrentCharacterId = 0;
    private List<CharacterPropertyItem> m_arrCharacterPropertyItems;

    /// <summary>
    /// Limits the next-day reward popup to at most one showing for the lifetime of this page
    /// object.
    /// </summary>
    private bool bHasShowMorrowPop = false;

    public override void Init()
    {
        base.Init();

        AddUIClickEvent(UISprite_LeftPageButton.gameObject, OnClickLeftButton);

        AddUIClickEvent(UISprite_RightPageButton.gameObject, OnClickRightButton);

        AddUIPressEvent(UISprite_CharacterSelectBg.gameObject, OnPressCharacterSelectBg);

        AddUIClickEvent(UIButton_SelectButton.gameObject, OnClickActiveButtonClick);

        AddUIClickEvent(UIButton_OneKeyUpgrade.gameObject, OnClickOneKeyUpgrade);
        AddUIClickEvent(UIButton_UnlockButton.gameObject, OnClickBuyButtonClick);

        // Rows are built once here; later openings only refresh them through
        // UpdateInfoByCharacterId.
        InitPropertyItem();
        // Must run only once, because Dictionary.Add throws on keys that are already present.
        InitQualityPosition();
    }
    /// <summary>
    /// 设置编辑器下不同品质的位置
    /// </summary>
    public Dictionary<int, Vector3> quality2Position = new Dictionary<int, Vector3>();
    /// <summary>
    /// Maps a whole-star quality from 1 to 5 to a position, looked up by SetCharacterQuality.
    /// </summary>
    public void InitQualityPosition()
    {
        quality2Position.Add(1, new Vector3(-144.9f, 746, 0));
        quality2Position.Add(2, new Vector3(-144.9f, 729, 0));
        quality2Position.Add(3, new Vector3(-144.9f, 695.7f, 0));
        quality2Position.Add(4, new Vector3(-144.9f, 673.8f, 0));
        quality2Position.Add(5, new Vector3(-144.9f, 699.4f, 0));
    }

    Vector3 MouseDownPos;
    Vector3 MouseUpPos;
    /// <summary>
    /// Turns a press and release on the background into a swipe. Only the horizontal distance
    /// counts, and it must exceed 30 pixels either way, so a tap or a short drag does nothing.
    /// </summary>
    private void OnPressCharacterSelectBg(bool press)
    {
        if(!CanClick)
        {
            return;
        }

        if ( press)
        {
            MouseDownPos = Input.mousePosition;
        }
        else
        {
            MouseUpPos = Input.mousePosition;

            float LeftRight = MouseUpPos.x - MouseDownPos.x;

            // A move to the left shows the next character, as the right button does. For example,
            // down at x 200 and up at x 150 gives -50. A move to the right shows the previous
            // character.
            if(LeftRight < -30)
            {
                OnClickRightButton();
            }
            else if(LeftRight > 30)
            {
                OnClickLeftButton();
            }
        }
    }

    /// <summary>
    /// Builds one row per property with a non-zero CharaacterPropIndex, sorted by that index, so
    /// config indexes 3, 1, 2 become rows 1, 2, 3 in the grid.
    /// </summary>
    private void InitPropertyItem()
    {
        List<Cfg_PropConfig> items = new List<Cfg_PropConfig>();
        for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; ++i)
        {
            if (ConfigData.Instance.PropConfigList[i].CharaacterPropIndex != 0)
            {
                items.Add(ConfigData.Instance.PropConfigList[i]);
            }
        }
        items.Sort((x, y) => x.CharaacterPropIndex - y.CharaacterPropIndex);

        NGUITools.SetActive(m_kSourceItem.gameObject, false);
        m_arrCharacterPropertyItems = new List<CharacterPropertyItem>();
        for (int i = 0; i < items.Count; ++i)
        {
            GameObject obj = NGUITools.AddChild(m_kGrid.gameObject, m_kSourceItem.gameObject);
            NGUITools.SetActive(obj, true);
            CharacterPropertyItem script = obj.GetComponent<CharacterPropertyItem>();
            script.InitProperty(items[i]);
            m_arrCharacterPropertyItems.Add(script);
        }
        // Lays out the new children in grid order once all of them have been added.
        m_kGrid.Reposition();
    }

    public override void Close(bool bShowCloseAnimation, System.Action kOnCloseSuccess)
    {
        // Hides everything that Open and UpdateInfoByCharacterId may have shown, then returns the
        // camera and removes the spawned characters before the base close runs.
        UISprite_AlreadySelect.gameObject.SetActive(false);
        UIButton_SelectButton.gameObject.SetActive(false);
        UIButton_UnlockButton.gameObject.SetActive(false);
        UITexture_PlayerHightLight.gameObject.SetActive(false);

        UISprite_AlreadySelect.enabled = false;


        UIButton_OneKeyUpgrade.gameObject.SetActive(false);

        NGUITools.SetActive(UISprite_CharacterNameBase.gameObject, false);

        starGrid.gameObject.SetActive(false);

        SingletonOnAwake<CameraController>.Instance.StartTweenUICameraBack(false);

        PlayerController.Instance.ClearAllCharacters();

        // Pairs with the Regist in Open, so the handler does not stay registered while the page is
        // closed.
        EventDispatcher.GameWorld.UnRegist("UPGRADE_CHARACTER", OnUpgradeCharacter);
        base.Close(bShowCloseAnimation, kOnCloseSuccess);
    }

    /// <summary>
    /// Runs whenever UPGRADE_CHARACTER is dispatched while the page is open, either from the
    /// one-key upgrade here or from a single property upgrade in a CharacterPropertyItem.
    /// </summary>
    object OnUpgradeCharacter(params object[] objs)
    {
        PlayerController.Instance.OnUpgradeCharacter();
        return null;
    }

    private void OnClickBuyButtonClick()
    {
        DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.UnLockCharacter, m_iCurrentCharacterId.ToString());
        // The page refreshes and the success click is logged only when the unlock request reports
        // success; on failure the page is left as it was.
        CharacterUtil.RequestUnLockCharacter(m_iCurrentCharacterId, FlowReason.BuyCharacter, delegate(bool success)
        {
            if (success)
            {
                UpdateInfoByCharacterId();
                DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.UnLockCharacterSuccess, m_iCurrentCharacterId.ToString());
            }
        }, COMMERCIAL_BUY_SCENE.Character_Page_BuyCharacter);
    }

    /// <summary>
    /// The top back button and Escape both go to the main page, and both are ignored while CanClick
    /// is false.
    /// </summary>
    public override void OnShopTopBackButtonClick()
    {
        if (CanClick)
        {
            UIManager.Open(UIPage.MainPage);
        }
    }

    public override void OnEscape()
    {
        if (CanClick)
        {
            UIManager.Open(UIPage.MainPage);
        }
    }

    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        // This callback runs when base.Open completes: first the caller's callback, then the
        // one-off check for the sign-in reward popup.
        base.Open(bShowOpenAnimation, delegate
        {
            if(kOnOpenSuccess != null)
            {
                kOnOpenSuccess();
            }

            // The popup shows only if sign-in is active, an entry exists at loginDay, canGet is 0,
            // and that entry's reward item is a character. For example, loginDay 2 with three
            // entries reads mSignconf[2].
            if (NewSignNet.bIsActive && !bHasShowMorrowPop)
            {
                int index = NewSignNet.signInfo.mSignData.loginDay;
                if (index < NewSignNet.signInfo.mSignData.mSignconf.Length && NewSignNet.signInfo.mSignData.canGet == 0)
                {
                    Signconf config = NewSignNet.signInfo.mSignData.mSignconf[index];

                    Cfg_ItemConfig item = null;
                    if (ConfigData.Instance.ItemConfigDic.TryGetValue(config.reward, out item))
                    {
                        bool isCharacter = item.ItemType == PLAYER_ITEM_TYPE.Character;

                        if (isCharacter)
                        {
                            UIManager.Pop(UIPop.MorrowPop, delegate
                            {
                                UIManager.Get<MorrowPop>(UIPop.MorrowPop).OnOpen(config);
                            });
                            bHasShowMorrowPop = true;
                        }
                    }


                }
            }

        });

        NGUITools.SetActive(UISprite_CharacterNameBase.gameObject, true);
        starGrid.gameObject.SetActive(true);

        SingletonOnAwake<CameraController>.Instance.StartTweenUICamera(false);

        int id = 0;

        // The page starts on a newly gained character that has not been announced yet, and
        // otherwise on the saved selection.
        List<int> newCharacterNoTip = CharacterUtil.NewCharacterUnTip();
        if(newCharacterNoTip.Count > 0)
        {
            int curMax = 0;
            float maxQuality = 0f;
            id = newCharacterNoTip[0];

            // Picks the highest quality, and because of >= a tie goes to the later id, so
            // qualities 3, 5, 5 pick the third. Every listed character has IsShowTip cleared, so
            // the next opening falls back to the saved selection, and Save runs once after the
            // loop.
            foreach (int characterId in newCharacterNoTip)
            {
                Cfg_CharacterConfig curConfig = ConfigData.Instance.CharacterConfigDic[characterId];
                if(curConfig.Quality >= maxQuality)
                {
                    maxQuality = curConfig.Quality;
                    curMax = characterId;
                }

                GDM.getSaveAbleData<CharacterSaveData>().m_OwnCharacterInfo[characterId].IsShowTip = false;
            }
            id = curMax;
            GDM.getSaveAbleData<CharacterSaveData>().Save();
        }
        else
        {
            id = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        }


        m_iCurrentCharacterId = id;

        EventDispatcher.GameWorld.Regist("UPGRADE_CHARACTER", OnUpgradeCharacter);

        UITexture_PlayerHightLight.gameObject.SetActive(true);

        // Must follow the assignment of m_iCurrentCharacterId, because every widget it fills is
        // read for that id.
        UpdateInfoByCharacterId();

        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_12_01);

        // Stays set until the character models have been generated; the completion callback clears
        // it.
        m_bStopUIEvent = true;
        PlayerController.Instance.GenerateAllCharacterForCharacterPage(UIManager.Get<CharacterPage>(UIPage.NewCharacterPage).m_iCurrentCharacterId, delegate
        {
            m_bStopUIEvent = false;
        });
    }

    /// <summary>
    /// Steps to the previous character with wrap-around. If GetCharacterIndexById returns a
    /// negative index for the current id, the page is left unchanged.
    /// </summary>
    private void OnClickLeftButton()
    {
        int index = Cfg_CharacterConfig.GetCharacterIndexById(m_iCurrentCharacterId);

        if (index >= 0)
        {
            int count = ConfigData.Instance.CharacterConfigList.Count;
            // Index 0 wraps to the last entry, so with 5 characters 0 becomes 4; any other index
            // becomes index - 1.
            int newIndex = (index == 0) ? (count - 1) : (index - 1) % ConfigData.Instance.CharacterConfigList.Count;
            Cfg_CharacterConfig kCharacterConfig = ConfigData.Instance.CharacterConfigList[newIndex];
            if (kCharacterConfig != null)
            {
                m_bStopUIEvent = true;
                // The shown id becomes whatever MoveUICharacter returns, and the rest of the page
                // is refreshed only when the move completes, inside the callback.
                m_iCurrentCharacterId = PlayerController.Instance.MoveUICharacter(false, delegate
                {
                    m_bStopUIEvent = false;
                    UpdateInfoByCharacterId();
                });
            }
        }
    }

    /// <summary>
    /// Buys the one-key upgrade product and, on success, raises every property of the shown
    /// character to its maximum.
    /// </summary>
    private void OnClickOneKeyUpgrade()
    {
        DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.ClickMaxLevelCharacter, m_iCurrentCharacterId.ToString());

        //未解锁的同学给我留在原地
        if (!CharacterUtil.IsCharacterUnLocked(m_iCurrentCharacterId))
        {
            // A locked character gets only an information dialog and no purchase is attempted.
            DialogPage.Show(DialogState.Yes, "请先解锁角色", "提示", null, "确定", "取消", true);
            return;
        }
        Cfg_ProductInfoConfig config = null;
        // If the product id is not in the config, the click has no further effect.
        if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(ONE_KEY_UPGRADE_PRODUCT_ID, out config))
        {
            PurchaseUtil.PurchaseProduct(config, delegate(bool success)
            {
                if (success)
                {
                    // Uses the same filter as InitPropertyItem, so exactly the properties that
                    // have rows are upgraded.
                    for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; ++i)
                    {
                        if (ConfigData.Instance.PropConfigList[i].CharaacterPropIndex != 0)
                        {
                            CharacterUtil.UpgradeCharacterToMax(m_iCurrentCharacterId, ConfigData.Instance.PropConfigList[i].CharaacterPropIndex);
                        }
                    }
                    // Notifies this page's OnUpgradeCharacter and every CharacterPropertyItem
                    // listener of the new levels before the page's own refresh.
                    EventDispatcher.GameWorld.DispatchEvent("UPGRADE_CHARACTER");

                    UpdateInfoByCharacterId();
                    DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.MaxLevelCharacterSuccess, m_iCurrentCharacterId.ToString());
                }
                else
                {
                    Debug.LogError("没有一键满级的计费点 ");
                }
            }, string.Empty, COMMERCIAL_BUY_SCENE.Character_Page_MaxLevel, SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EOthers), false, false);
        }
    }

    private void OnClickRightButton()
    {
        int index = Cfg_CharacterConfig.GetCharacterIndexById(m_iCurrentCharacterId);
        if (index >= 0)
        {
            // The modulo wraps the last index to 0, so index 4 of 5 becomes 0.
            int newIndex = (index + 1) % ConfigData.Instance.CharacterConfigList.Count;
            Cfg_CharacterConfig kCharacterConfig = ConfigData.Instance.CharacterConfigList[newIndex];
            if (kCharacterConfig != null)
            {
                m_bStopUIEvent = true;
                m_iCurrentCharacterId = PlayerController.Instance.MoveUICharacter(true, delegate
                {
                    m_bStopUIEvent = false;
                    UpdateInfoByCharacterId();
                });
            }
        }
    }

    /// <summary>
    /// Only an unlocked character can become the saved selection. It is saved immediately and the
    /// page is refreshed, so the select button switches to its selected state.
    /// </summary>
    private void OnClickActiveButtonClick()
    {
        if (CharacterUtil.IsCharacterUnLocked(m_iCurrentCharacterId))
        {
            GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId = m_iCurrentCharacterId;
            GDM.getSaveAbleData<CharacterSaveData>().Save();
            PlayerController.Instance.OnSelectCharacter();
            UpdateInfoByCharacterId();
            DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.SelectCharacter, m_iCurrentCharacterId.ToString());
        }
    }

    /// <summary>
    /// Rounds up to whole stars and marks a fractional quality with an empty last star: 3.5 gives
    /// four stars with the fourth empty, and 3 gives three full stars. A quality that rounds to 0
    /// leaves the stars unchanged.
    /// </summary>
    public void SetCharacterQuality(float quality)
    {
        int iQuality = Mathf.CeilToInt(quality);

        if (iQuality == 0)
        {
            return;
        }

        // Throws KeyNotFoundException when the rounded quality is outside 1 to 5.
        Vector3 pos = quality2Position[iQuality];
         
        for(int i = 0; i < 5; i ++)
        {

            if (i <= iQuality-1 )
            {
                starArray[i].gameObject.SetActive(true);
            }
            else
            {
                starArray[i].gameObject.SetActive(false);
            }
            // The cast truncates, so this test is true only when quality has a fractional part.
            if(i == iQuality - 1 && iQuality != (int)quality)
            {
                starArray[i].spriteName = "UI_pet_star_empty";
            }
            else
            {
                starArray[i].spriteName = "UI_pet_star_full";
            }
        }
        starGrid.Reposition();
    }


    /// <summary>
    /// Hides every action button, then shows exactly one for the current id. A locked character
    /// shows unlock with its price, and an unlocked but unselected one shows an enabled select
    /// button. A selected character shows a disabled select button if all its properties are maxed,
    /// and the one-key upgrade otherwise.
    /// </summary>
    public void UpdateInfoByCharacterId()
    {
        Cfg_ProductInfoConfig proInfoConfig = null;

        // Price text comes from PriceDisplayMgr first. Only when that is null or empty is the
        // label built from the product's CostPrice, and if the product is also missing the label
        // keeps its previous text.
        string content = PriceDisplayMgr.GetProductButtonContent(ONE_KEY_UPGRADE_PRODUCT_ID);
        if(string.IsNullOrEmpty(content))
        {
            if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(ONE_KEY_UPGRADE_PRODUCT_ID, out proInfoConfig))
            {
                UILabel_OneKeyUpgradeLabel.text = "一键升级\n" + proInfoConfig.CostPrice + "元购买";
            }
        }
        else
        {
            UILabel_OneKeyUpgradeLabel.text = content;
        }


        UIButton_OneKeyUpgrade.gameObject.SetActive(false);

        UIButton_UnlockButton.gameObject.SetActive(false);
        UIButton_SelectButton.gameObject.SetActive(false);
        UISprite_AlreadySelect.enabled = false;
        // The indexer throws KeyNotFoundException for an id not in CharacterConfigDic, so
        // m_iCurrentCharacterId must come from that config.
        Cfg_CharacterConfig characterConfig = ConfigData.Instance.CharacterConfigDic[m_iCurrentCharacterId];
        ConfigData.Instance.CharacterConfigDic.TryGetValue(m_iCurrentCharacterId, out characterConfig);

        UILabel_CharacterName.text = characterConfig.Name;
        SetCharacterQuality(characterConfig.Quality);

        UISprite_Cover.enabled = false;
        if (CharacterUtil.IsCharacterUnLocked(m_iCurrentCharacterId))
        {
            if (GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId == m_iCurrentCharacterId)
            {

                if (CharacterUtil.IsAllPropertyMaxLevel(m_iCurrentCharacterId))
                {
                    UIButton_SelectButton.gameObject.SetActive(true);
                    SelectButtonAnim.ResetToBeginning();
                    SelectButtonAnim.PlayForward();
                    UIButton_SelectButton.isEnabled = false;

                    UILabel_SelectLabel.text = "已选";
                }
                else
                {
                    UIButton_OneKeyUpgrade.gameObject.SetActive(true);
                    OneKeyButtonAnim.ResetToBeginning();
                    OneKeyButtonAnim.PlayForward();
                }

                UISprite_AlreadySelect.enabled = true;

                PlayerController.Instance.PlayLevelUp();

            }
            else
            {
                UIButton_SelectButton.gameObject.SetActive(true);
                SelectButtonAnim.ResetToBeginning();
                SelectButtonAnim.PlayForward();
                UIButton_SelectButton.isEnabled = true;
                UILabel_SelectLabel.text = "选择";
                PlayerController.Instance.OnShowPickMe();
            }
        }
        else
        {
            UIButton_UnlockButton.gameObject.SetActive(true);
            UnlockButtonAnim.ResetToBeginning();
            UnlockButtonAnim.PlayForward();
            UISprite_Cover.enabled = true;

            if (characterConfig != null)
            {
                // An RMB unlock is priced through a product whose id is stored in UnLockValue. Any
                // other currency shows UnLockValue as the amount, next to an icon named after the
                // currency type.
                if (characterConfig.UnLockType == CurrencyType.RMB)
                {
                    UILabel_RMBUnlockLabel.gameObject.SetActive(true);
                    UILabel_UnlockCost.gameObject.SetActive(false);
                    UISprite_CostItem.gameObject.SetActive(false);

                    Cfg_ProductInfoConfig unlockProductConfig = null;
                    if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(characterConfig.UnLockValue, out unlockProductConfig))
                    {
                        string unlockContent = PriceDisplayMgr.GetProductButtonContent(unlockProductConfig.ID);
                        if (string.IsNullOrEmpty(unlockContent))
                        {
                            UILabel_RMBUnlockLabel.text = "人物召唤\n" + unlockProductConfig.CostPrice + "元购买";
                        }
                        else
                        {
                            UILabel_RMBUnlockLabel.text = unlockContent;
                        }
                        // Logs an exposure event each time a paid unlock price is displayed.
                        DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), COMMERCIAL_BUY_SCENE.Character_Page_BuyCharacter.ToString()
                            , unlockProductConfig.ID.ToString(), unlockProductConfig.CostPrice.ToString());
                    }
                    else
                    {
                        Debug.LogError("人民币购买的角色表配置的UnLockValue需要是ProductConfigId");
                        UILabel_RMBUnlockLabel.text = "人物召唤\n28元购买";
                    }   
                }
                else
                {
                    UILabel_RMBUnlockLabel.gameObject.SetActive(false);
                    UILabel_UnlockCost.gameObject.SetActive(true);
                    UISprite_CostItem.gameObject.SetActive(true);
                    // The sprite name is the enum member's name, so each unlock currency needs a
                    // sprite with that name.
                    UISprite_CostItem.spriteName = characterConfig.UnLockType.ToString();
                    UILabel_UnlockCost.text = characterConfig.UnLockValue.ToString();
                }

                PlayerController.Instance.OnShowPickMe();
            }
        }

        // Each row redraws for the new id and stores it, so later item or upgrade events redraw
        // for this character.
        for(int i = 0; i < m_arrCharacterPropertyItems.Count; ++i)
        {
            m_arrCharacterPropertyItems[i].OnUpdateInfo(m_iCurrentCharacterId);
        }
    }

    public override int BaseUISettingState
    {
        get
        {
            return (BASE_UI_SETTING_STATE.ShowTopShopUI);
        }
    }
}
