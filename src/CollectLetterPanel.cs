/*
 * Shows the collect-letter activity page: the current elf's letters as pooled 3D models, its
 * neighbours in the character list, a countdown, and one action button chosen from its unlock and
 * selection state. OnShow is the entry point: it checks the activity, then calls
 * GenerateCurrentLetters, InitCharacterList and UpdateButtonState for
 * CollectLetterSaveData.m_uiCurrentCollectElfId. Click handlers registered in Awake spend
 * currency, unlock or select the character, and call UpdateButtonState again so the visible button
 * matches the new state. Update keeps the remaining-time label current each frame and swaps in the
 * ended tip once the activity's time is up.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectLetterPanel : CollectLetterPageDetail
{
    [SerializeField]
    private Transform[] m_arrLetterContainer;
    /// <summary>
    /// Spawned letter models keyed by prefab code plus slot index (e.g. "LetterA0"), so
    /// ClearGeneratedLetters can rebuild the pool code by dropping the last character.
    /// </summary>
    private Dictionary<string, LetterModelController> m_arrGeneratedLetters;

    [SerializeField]
    GameObject mHasActivityPanel;

    /// <summary>
    /// Set once the activity is seen as ended in Update, so the panel is not switched off again
    /// every frame; nothing in this class clears it.
    /// </summary>
    bool stopUpdate = false;

    public void Awake()
    {
        // The base Init comes first because the UISprite_* fields used in the listener
        // registrations below are the base class's.
        base.Init();
        // All three buy variants share OnClickBuy, which picks its own confirmation path from the
        // character config.
        UIEventListener.Get(UISprite_BuyBtnNormal.gameObject).onClick = OnClickBuy;
        UIEventListener.Get(UISprite_BuyBtnRMB.gameObject).onClick = OnClickBuy;
        UIEventListener.Get(UISprite_BuyButtonNotTips.gameObject).onClick = OnClickBuy;
        UIEventListener.Get(UISprite_ButtonSelected.gameObject).onClick = OnClickSelect;
        UIEventListener.Get(UISprite_ButtonGoCollect.gameObject).onClick = OnClickGo;
        UIEventListener.Get(UISprite_SkipButton.gameObject).onClick = OnClickSkip;
        UIEventListener.Get(UISprite_CheckPrizeButton.gameObject).onClick = OnClickShowPrize;
    }

    /// <summary>
    /// Shows the possible rewards of the current elf's LetterCollectedPrize reward id in a
    /// gain-item dialog; nothing is shown if the elf id has no character config.
    /// </summary>
    void OnClickShowPrize(GameObject go)
    {
        int elfId = CollectLetterSaveData.m_uiCurrentCollectElfId;
        Cfg_CharacterConfig charConfig = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(elfId, out charConfig))
        {
            int prizeId = charConfig.LetterCollectedPrize;
            GainItemParam param = new GainItemParam();
            param.dataList = PlayerItemManager.GetItemsListByRewardId(prizeId);
            param.title = "可能获得";
            GainItemDialog.Show(param);
        }
    }

    void OnClickSkip(GameObject go)
    {
        // Deducts SkipNeedDiamondNum diamonds; the callback runs with the result, and
        // COMMERCIAL_BUY_SCENE.Skip_Letter_Not_Enough is passed as the purchase scene for this
        // call.
        PlayerItemManager.MinusItem(
              CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Diamond),
              CollectLetterSaveData.SkipNeedDiamondNum,
              true,
              false,
              FlowReason.CollectLetterActivitySkipCollect,
              (isSuccessMinus) =>
              {
                  // Only a successful deduction grants the current elf's letter-collected reward
                  // list.
                  if (isSuccessMinus)
                  {
                      Cfg_CharacterConfig _CharConfig = null;
                      if (ConfigData.Instance.CharacterConfigDic.TryGetValue(CollectLetterSaveData.m_uiCurrentCollectElfId, out _CharConfig))
                      {
                          int prizeId = _CharConfig.LetterCollectedPrize;
                          List<KeyValuePair<int, int>> rewardList = PlayerItemManager.GetItemsListByRewardId(prizeId);
                          PlayerItemManager.AddItemsByRewardList(rewardList, FlowReason.OpenBox);
                      }
                  }
              }, COMMERCIAL_BUY_SCENE.Skip_Letter_Not_Enough);
    }

    /// <summary>
    /// Either fills the activity panel or hides it behind a tip label, depending on whether an
    /// activity exists and is within its time window.
    /// </summary>
    public void OnShow()
    {
        if (ActivityManager.HasActivity)
        {
            if (ActivityManager.IsCurrentActivityInTime)
            {
                NGUITools.SetActive(UILabel_NotActivityTips.gameObject, false);
                NGUITools.SetActive(mHasActivityPanel, true);
                GenerateCurrentLetters(CollectLetterSaveData.m_uiCurrentCollectElfId);
                InitCharacterList(CollectLetterSaveData.m_uiCurrentCollectElfId);
                UpdateButtonState();
            }
            else//活动时间不对了
            {
                UILabel_NotActivityTips.text = "活动已结束!";
                NGUITools.SetActive(UILabel_NotActivityTips.gameObject, true);
                NGUITools.SetActive(mHasActivityPanel, false);
            }
        }
        else//没有活动
        {
            UILabel_NotActivityTips.text = "当前暂无限时活动!";
            NGUITools.SetActive(UILabel_NotActivityTips.gameObject, true);
            NGUITools.SetActive(mHasActivityPanel, false);
        }
    }

    /// <summary>
    /// Hides every action button first, then turns on exactly one based on finished, unlocked,
    /// selected and unlock-currency state.
    /// </summary>
    void UpdateButtonState()
    {
        // Skip price grows with m_uiSkipTime, e.g. 2 skips show "X40".
        UILabel_SkipPriceValue.text = "X" + CollectLetterSaveData.SkipNeedDiamondNum;
        int charId = CollectLetterSaveData.m_uiCurrentCollectElfId;
        //先全设为false
        NGUITools.SetActive(UISprite_BuyBtnNormal.gameObject, false);
        NGUITools.SetActive(UISprite_BuyBtnRMB.gameObject, false);
        NGUITools.SetActive(UISprite_ButtonSelected.gameObject, false);
        NGUITools.SetActive(UISprite_BuyButtonNotTips.gameObject, false);
        NGUITools.SetActive(UISprite_ButtonGoCollect.gameObject, false);
        NGUITools.SetActive(UISprite_ButtonSelected.gameObject, false);

        // A finished elf shows only the select button and hides skip.
        if (CollectLetterSaveData.CurrentElfFinished)
        {
            NGUITools.SetActive(UISprite_ButtonSelected.gameObject, true);
            NGUITools.SetActive(UISprite_SkipButton.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(UISprite_SkipButton.gameObject, true);
            if (CharacterUtil.IsCharacterUnLocked(charId))
            {
                // Unlocked and already selected means the player can start running to collect;
                // otherwise they are offered the select button.
                if (GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId == charId)
                {
                    NGUITools.SetActive(UISprite_ButtonGoCollect.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(UISprite_ButtonSelected.gameObject, true);
                }
            }
            else
            {
                Cfg_CharacterConfig _CharConfig = null;
                if (ConfigData.Instance.CharacterConfigDic.TryGetValue(charId, out _CharConfig))
                {
                    // Non-RMB unlocks show the in-game currency icon and the UnLockValue amount;
                    // for RMB unlocks UnLockValue is instead a product id.
                    if (_CharConfig.UnLockType != CurrencyType.RMB)
                    {
                        NGUITools.SetActive(UISprite_BuyBtnNormal.gameObject, true);
                        var itemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(_CharConfig.UnLockType);
                        UISprite_NormalPriceIcon.spriteName = itemConfig.ItemIcon;
                        UILabel_NormalPriceValue.text = _CharConfig.UnLockValue.ToString();
                    }
                    else
                    {
                        Cfg_ProductInfoConfig _ProdoctConfig = null;
                        if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(_CharConfig.UnLockValue, out _ProdoctConfig))
                        {
                            // When a second confirmation is required, the price and character name
                            // are printed on the button; otherwise a plain summon button is used.
                            if (SecondComfirmMgr.ShouldShowConfirmDialogByCostId(_ProdoctConfig.ID))
                            {
                                NGUITools.SetActive(UISprite_BuyBtnRMB.gameObject, true);
                                UILabel_BtnRMBPrice.text = _ProdoctConfig.CostPrice.ToString() + "元";
                                UILabel_BtnRMBValue.text = "解锁" + _CharConfig.Name;
                            }
                            else
                            {
                                UILabel_BuyButtonNotTipsLabel.text = "召唤";
                                NGUITools.SetActive(UISprite_BuyButtonNotTips.gameObject, true);
                            }
                            // Records an exposure event for the product each time this RMB button
                            // state is built.
                            DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), COMMERCIAL_BUY_SCENE.Collect_Letter_Activity.ToString(), _ProdoctConfig.ID.ToString(), _ProdoctConfig.CostPrice.ToString());
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Unlocks the current elf, asking for confirmation first only for RMB products that need it;
    /// non-RMB unlocks go straight through.
    /// </summary>
    public void OnClickBuy(GameObject go)
    {
        int currentElfId = CollectLetterSaveData.m_uiCurrentCollectElfId;

        // The elf id is captured before any dialog opens, so the unlock and selection target the
        // elf that was current at click time.
        System.Action<bool> callback = (bool shouldBuy) =>
        {
            if (shouldBuy)
            {
                CharacterUtil.RequestUnLockCharacter(currentElfId, FlowReason.CollectLetterActivityUnLockCharacter, (bool success) =>
                    {
                        if (success)
                        {
                            // After a successful unlock the elf is selected at once, so
                            // UpdateButtonState then shows the go-collect button.
                            CharacterUtil.SelectCharacter(currentElfId);
                            UpdateButtonState();
                        }
                    }, COMMERCIAL_BUY_SCENE.Collect_Letter_Activity);
            }
        };

        Cfg_CharacterConfig _CharConfig = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(currentElfId, out _CharConfig))
        {
            if (_CharConfig.UnLockType == CurrencyType.RMB)
            {
                Cfg_ProductInfoConfig _ProdoctConfig = null;
                if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(_CharConfig.UnLockValue, out _ProdoctConfig))
                {
                    // A No answer passes false to callback, which does nothing.
                    if (SecondComfirmMgr.ShouldShowConfirmDialogByCostId(_ProdoctConfig.ID))
                        DialogPage.Show(DialogState.Yes | DialogState.No,
                        "是否确认花费" + _ProdoctConfig.CostPrice + "元解锁" + _CharConfig.Name + "?", "提示", callback);
                    else
                        callback(true);
                }
                else
                {
                    Debug.LogError("角色配置的UnLockValue错误");
                }
            }
            else
            {
                callback(true);
            }
        }
    }

    /// <summary>
    /// Selects the current elf only if it is already unlocked, then refreshes the buttons.
    /// </summary>
    public void OnClickSelect(GameObject go)
    {
        int currentElfId = CollectLetterSaveData.m_uiCurrentCollectElfId;
        if (CharacterUtil.IsCharacterUnLocked(currentElfId))
        {
            CharacterUtil.SelectCharacter(currentElfId);
            UpdateButtonState();
        }
    }

    /// <summary>
    /// Returns every spawned letter to the pool and empties the map; safe to call before any
    /// letters were generated.
    /// </summary>
    void ClearGeneratedLetters()
    {
        if (m_arrGeneratedLetters == null)
            return;
        foreach (KeyValuePair<string, LetterModelController> item in m_arrGeneratedLetters)
        {
            if (item.Value != null)
            {
                // Key "LetterA0" yields pool code "LetterA", the same code CreateLetter was given.
                SingletonOnAwake<LetterModelPool>.Instance.RecycleLetter(item.Value.transform, item.Key.Substring(0, item.Key.Length - 1));
            }
        }
        m_arrGeneratedLetters.Clear();
    }

    /// <summary>
    /// Rebuilds the letter row for charId, one letter per container slot.
    /// </summary>
    public void GenerateCurrentLetters(int charId)
    {
        ClearGeneratedLetters();
        // -1 is the value SkipToNextElf uses when there is no next elf; it leaves the row empty.
        if (charId == -1)
            return;
        Cfg_CharacterConfig _charCfg = null;

        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(charId, out _charCfg))
        {
            string fullLetters = _charCfg.Letters;
            if (m_arrGeneratedLetters == null)
                m_arrGeneratedLetters = new Dictionary<string, LetterModelController>();
            // For Letters "ABC" and 5 containers, slots 0 to 2 show LetterA, LetterB, LetterC and
            // slots 3 and 4 have their parents hidden.
            for (int i = 0; i < m_arrLetterContainer.Length; i++)
            {
                if (i < fullLetters.Length)
                {
                    NGUITools.SetActive(m_arrLetterContainer[i].parent.gameObject, true);
                    string strLetter = "Letter" + fullLetters.Substring(i, 1);
                    var letter = SingletonOnAwake<LetterModelPool>.Instance.CreateLetter(strLetter, m_arrLetterContainer[i]);
                    if (letter != null)
                    {
                        // Passes true (gray) for letters whose index is not yet in the collected
                        // list.
                        letter.SetMaterial(!CollectLetterSaveData.IsFinishCollectLetterByIndex(i));
                    }
                    // The entry is added even if the spawn returned null; ClearGeneratedLetters
                    // skips null values.
                    m_arrGeneratedLetters.Add(strLetter + i, letter);
                }
                else
                {
                    NGUITools.SetActive(m_arrLetterContainer[i].parent.gameObject, false);
                }
            }
            // Repositions the grid after parents were toggled so hidden slots leave no gaps.
            UIGrid_LetterItemGrid.Reposition();
        }
    }

    /// <summary>
    /// Sets the current elf's icon and name, plus the previous and next elves from
    /// CharacterConfigList with wrap-around at both ends.
    /// </summary>
    public void InitCharacterList(int elfId)
    {
        Cfg_CharacterConfig _charCfg = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(elfId, out _charCfg))
        {
            Cfg_ItemConfig itemCfg = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(_charCfg.ItemId, out itemCfg))
            {
                UISprite_CharacterProfile.spriteName = itemCfg.ItemIcon;
            }
            UILabel_CharacterName.text = _charCfg.Name;

            // The list position orders elves; an elf found only in the dictionary gets no
            // neighbours.
            int currentIndex = ConfigData.Instance.CharacterConfigList.IndexOf(_charCfg);
            if (currentIndex != -1)
            {
                // The last elf's right neighbour wraps to index 0.
                int rightIndex = currentIndex + 1 < ConfigData.Instance.CharacterConfigList.Count ? currentIndex + 1 : 0;
                Cfg_CharacterConfig _charCfgRight = ConfigData.Instance.CharacterConfigList[rightIndex];
                Cfg_ItemConfig itemCfgRight = null;
                if (ConfigData.Instance.ItemConfigDic.TryGetValue(_charCfgRight.ItemId, out itemCfgRight))
                {
                    UISprite_CharacterProfileRight.spriteName = itemCfgRight.ItemIcon;
                }
                UILabel_CharacterNameRight.text = _charCfgRight.Name;
                // A right neighbour is shown as completed only when it wrapped; with 5 elves and
                // current index 4, right is 0 and completed.
                UILabel_ConditionValueRight.text = rightIndex <= currentIndex ? "已完成" : "未开启";

                // At index 0 the left neighbour wraps to the last elf, e.g. index 4 of 5, shown as
                // not opened.
                int leftIndex = currentIndex - 1 >= 0 ? currentIndex - 1 : ConfigData.Instance.CharacterConfigList.Count - 1;
                Cfg_CharacterConfig _charCfgLeft = ConfigData.Instance.CharacterConfigList[leftIndex];
                Cfg_ItemConfig itemCfgLeft = null;
                if (ConfigData.Instance.ItemConfigDic.TryGetValue(_charCfgLeft.ItemId, out itemCfgLeft))
                {
                    UISprite_CharacterProfileLeft.spriteName = itemCfgLeft.ItemIcon;
                }
                UILabel_CharacterNameLeft.text = _charCfgLeft.Name;
                UILabel_ConditionValueLeft.text = leftIndex >= currentIndex ? "未开启" : "已完成";
            }

        }
    }

    void Update()
    {
        if (stopUpdate == false && ActivityManager.HasActivity)
        {
            if (ActivityManager.IsCurrentActivityInTime)
            {
                // Seconds left until the activity ends, from the server clock, formatted for the
                // label.
                int time = (int)(ActivityManager.m_uiActivityEndTime - ServerTime.Instance.CurrentTimeStamp);
                UILabel_RestTimeValue.text = "剩余：" + Utils.SecondToTimeStr(time,true,true);
            }
            else
            {
                // The same ended state as OnShow, reached when the activity runs out while the
                // page is open.
                UILabel_NotActivityTips.text = "收集字母活动已结束!";
                NGUITools.SetActive(UILabel_NotActivityTips.gameObject, true);
                NGUITools.SetActive(mHasActivityPanel, false);
                stopUpdate = true;
            }
        }
    }

    /// <summary>
    /// Selects the current elf, closes this page, then resets the player to idle and switches to
    /// pre-game.
    /// </summary>
    public void OnClickGo(GameObject go)
    {
        CharacterUtil.SelectCharacter(CollectLetterSaveData.m_uiCurrentCollectElfId);
        // The reset runs in the close callback, after the page has closed.
        UIManager.CloseCurrentPage(() =>
        {
            PlayerController.Instance.InitIdlePlayer();
            GameController.Instance.ChangeMode(GAME_MODE_TYPE.PreGame);
        });        
    }
}
