/*
 * Runs the daily sign-in popup. Init builds six day tiles from a hidden template and registers the
 * SIGN_SUCCESS event handler and the click handlers. Open refreshes the view once the base open
 * finishes, and the sign button only asks NewSignNet to sign in. When the SIGN_SUCCESS event
 * fires, SignSuccess redraws the popup and shows the reward dialog for the current login day, and
 * that dialog closes through NormalClose. Every view reads the shared
 * NewSignNet.signInfo.mSignData, and bShowMorrowPop carries a flag from SignSuccess to NormalClose
 * so the next-day popup appears once per sign-in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torbedex.Util;

public class SignPopUp : SignPopUpDetail
{
    public override int BaseUISettingState
    {
        get
        {
            return (int)(BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask);
        }
    }

    /// <summary>
    /// Maps keys 1 to 6 to the day tiles; UpDateScreen reads config entry key - 1 for each tile.
    /// </summary>
    private Dictionary<int, DayItemUI> DayItemUIDic = new Dictionary<int, DayItemUI>();

    public override void Init()
    {
        base.Init();

        // The template stays hidden; only its clones are displayed.
        UISprite_DayItemUI.gameObject.SetActive(false);

        for (int i = 1; i <= 6; i++)
        {
            // Each clone is parented under the table and kept inactive until UpDateScreen fills it
            // with data.
            GameObject childGO = NGUIUtils.AddChild(UITable_Table.gameObject, UISprite_DayItemUI.gameObject);
            childGO.SetActive(false);
            DayItemUI mDayItemUI = childGO.GetOrAddComponent<DayItemUI>();
            mDayItemUI.Init();

            DayItemUIDic.Add(i, mDayItemUI);
        }

        UITable_Table.Reposition();

        // The SIGN_SUCCESS event starts the reward flow; the sign button itself only sends the
        // request.
        EventDispatcher.GameWorld.Regist("SIGN_SUCCESS", SignSuccess);

        AddUIClickEvent(UISprite_CloseButton.gameObject, OnCloseButtonClick);
        AddUIClickEvent(UIWidget_SignButton.gameObject, OnSignButtonClick);
        // The disabled sign button just closes the popup.
        AddUIClickEvent(UIWidget_CanNotSignButton.gameObject, OnCloseButtonClick);
        AddUIClickEvent(UISprite_SuperReward.gameObject, OnClickSuperReward);
    }

    void OnClickSuperReward(GameObject go)
    {
        
        // The super reward tile shows the seventh config entry, index 6; only a rewardType 2
        // bundle opens a preview dialog, and other types do nothing on click.
        Signconf mSignconf = NewSignNet.signInfo.mSignData.mSignconf[6];

        if (mSignconf != null && mSignconf.rewardType == 2)
        {
            List<KeyValuePair<int, int>> _dataList = PlayerItemManager.GetItemsListByRewardId(mSignconf.reward);
            string title = string.Format("第{0}天签到可获得", mSignconf.day.ToString());

            GainItemParam mGainItemParam = new GainItemParam();
            mGainItemParam.dataList = _dataList;
            mGainItemParam.title = title;
            mGainItemParam.bShowEffect = false;
            mGainItemParam.bShowItemName = true;

            GainItemDialog.Show(mGainItemParam);
        }
    }

    void OnSignButtonClick(GameObject go)
    {
        NewSignNet.StartSign();
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, () =>
        {
            // The buttons start in the cannot-sign state until UpDateScreen sets them from canGet.
            NGUITools.SetActive(UIWidget_SignButton.gameObject, false);
            NGUITools.SetActive(UIWidget_CanNotSignButton.gameObject, true);

            DsTrack.Click(DlogSceneName.signSys, DlogButtonName.pageShow, string.Empty);

            UpDateScreen();
        });
    }

    /// <summary>
    /// Set on each successful sign-in and cleared when NormalClose shows the next-day popup.
    /// </summary>
    bool bShowMorrowPop;
    object SignSuccess(params object[] objs)
    {
        UpDateScreen();

        bShowMorrowPop = true;

        // loginDay is one-based and the config array is zero-based; with loginDay 3 the reward
        // comes from mSignconf[2].
        int index = NewSignNet.signInfo.mSignData.loginDay - 1;
        Signconf mSignconf = NewSignNet.signInfo.mSignData.mSignconf[index];

        if (mSignconf != null)
        {
            // rewardType 1 is a single item id; below, type 2 is a reward bundle id, types 3 and 4
            // are one item with a count, and type 5 is a count of the CollectExchange item.
            if (mSignconf.rewardType == 1)
            {
                bool bGetCharacterOrPet = false;
                bool bGetCharacter = false;

                Cfg_ItemConfig mItemConfig = null;

                if (ConfigData.Instance.ItemConfigDic.TryGetValue(mSignconf.reward, out mItemConfig))
                {
                    switch (mItemConfig.ItemType)
                    {
                        case PLAYER_ITEM_TYPE.Character:
                            // A character or pet the player already has is not granted again; the
                            // spare reward is given instead.
                            if (CharacterUtil.IsCharacterUnLocked(mItemConfig.ItemValue))
                            {
                                bGetCharacterOrPet = true;
                                bGetCharacter = true;
                            }
                            break;
                        case PLAYER_ITEM_TYPE.Pet:
                            if (PetUtil.IsPetUnLocked(mItemConfig.ItemValue))
                            {
                                bGetCharacterOrPet = true;
                                bGetCharacter = false;
                            }
                            break;
                    }

                    // If the spare bundle holds any Box item, the dialog button closes the popup
                    // and opens the mystery box page instead of only closing it.
                    if (bGetCharacterOrPet)
                    {
                        List<KeyValuePair<int, int>> dataList2 = PlayerItemManager.GetItemsListByRewardId(mSignconf.spare);

                        bool bPackHaveChest = false;
                        for (int i = 0; i < dataList2.Count; i++)
                        {
                            int itemId = dataList2[i].Key;
                            Cfg_ItemConfig item2 = Cfg_ItemConfig.GetItemConfigById(itemId);
                            
                            if (item2 != null && item2.ItemType == PLAYER_ITEM_TYPE.Box)
                            {
                                bPackHaveChest = true;
                            }
                        }

                        // The notice text differs only in the type word chosen by bGetCharacter.
                        string mTypeString = bGetCharacter ? "角色" : "龙兽";
                        string mChangedString = string.Format("您已拥有此{0}，已自动更换为其他奖励物品", mTypeString);

                        if (bPackHaveChest)
                        {
                            PlayerItemManager.AddItemsByRewardId(mSignconf.spare, FlowReason.SignIn, true, false, ()=>
                                {
                                    NormalClose();

                                    UIManager.Open(UIPage.MysteryBoxPage);
                                }
                              , "签到成功", "去打开", false, mChangedString);
                        }
                        else
                        {
                            PlayerItemManager.AddItemsByRewardId(mSignconf.spare, FlowReason.SignIn, true, false, NormalClose, "签到成功", "确定", true, mChangedString);
                        }
                    }
                    else
                    {
                        // Otherwise the item itself is granted with rewardCount, and a Box item
                        // again routes the dialog button to the mystery box page.
                        Cfg_ItemConfig mChestConfig = null;

                        if (ConfigData.Instance.ItemConfigDic.TryGetValue(mSignconf.reward, out mChestConfig))
                        {
                            if (mChestConfig.ItemType == PLAYER_ITEM_TYPE.Box)
                            {

                                PlayerItemManager.AddItemsByRewardIdAndNum(mSignconf.reward, mSignconf.rewardCount, FlowReason.CollectExchange, true, false, () =>
                                {
                                    NormalClose();

                                    UIManager.Open(UIPage.MysteryBoxPage);
                                }
                         , "签到成功", "去打开", false);
                            }
                            else
                            {
                                PlayerItemManager.AddItemsByRewardIdAndNum(mSignconf.reward, mSignconf.rewardCount, FlowReason.SignIn, true, false, NormalClose, "签到成功", "确定", true);
                            }
                        }
                    }
                }
            }
            else if (mSignconf.rewardType == 2)
            {
                PlayerItemManager.AddItemsByRewardId(mSignconf.reward, FlowReason.SignIn, true, false, NormalClose, "物品获得", "确定", true);
            }
            else if (mSignconf.rewardType == 3)
            {
                List<KeyValuePair<int, int>> _dataList = new List<KeyValuePair<int, int>>();
                _dataList.Add(new KeyValuePair<int, int>(mSignconf.reward, mSignconf.rewardCount));
                GainItemParam mGainItemParam = new GainItemParam();
                mGainItemParam.dataList = _dataList;
                mGainItemParam.onClose = NormalClose;
                mGainItemParam.bShowEffect = false;
                mGainItemParam.bShowItemName = true;
                GainItemDialog.Show(mGainItemParam);
            }
            else if (mSignconf.rewardType == 4)
            {
                List<KeyValuePair<int, int>> _dataList = new List<KeyValuePair<int, int>>();
                _dataList.Add(new KeyValuePair<int, int>(mSignconf.reward, mSignconf.rewardCount));
                GainItemParam mGainItemParam = new GainItemParam();
                mGainItemParam.dataList = _dataList;
                mGainItemParam.onClose = NormalClose;
                mGainItemParam.bShowEffect = false;
                mGainItemParam.bShowItemName = true;
                GainItemDialog.Show(mGainItemParam);
            }
            else if (mSignconf.rewardType == 5)
            {
                Cfg_ItemConfig collectExchange = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.CollectExchange);
                List<KeyValuePair<int, int>> _dataList = new List<KeyValuePair<int, int>>();
                _dataList.Add(new KeyValuePair<int, int>(collectExchange.ID, mSignconf.rewardCount));
                GainItemParam mGainItemParam = new GainItemParam();
                mGainItemParam.dataList = _dataList;
                mGainItemParam.onClose = NormalClose;
                mGainItemParam.bShowEffect = false;
                mGainItemParam.bShowItemName = true;
                GainItemDialog.Show(mGainItemParam);
            }


            // Tracking is sent for any non-null config, with the one-based day as the event
            // parameter.
            DlogSceneName sceneName = DlogSceneName.signSys;
            DlogButtonName buttonName = DlogButtonName.signGet;

            string EventParam = (index + 1).ToString();
            DsTrack.Click(sceneName, buttonName, EventParam);
        }


        return null;
    }

    object UpDateScreen(params object[] objs)
    {
        // The highlight shows only while today's reward can be claimed (canGet == 1), and is
        // hidden below if no tile matches the login day.
        UISprite_bgEffect.gameObject.SetActive(NewSignNet.signInfo.mSignData.canGet == 1);

        int day = NewSignNet.signInfo.mSignData.loginDay;

        DayItemUI mDayItemUI = null;
        foreach (var kvp in DayItemUIDic)
        {
            kvp.Value.gameObject.SetActive(true);

            // Keys run from 1 to 6, so this check passes for every tile built by Init.
            if (kvp.Key - 1 >= 0 && kvp.Key - 1 < 7)
            {
                Signconf mSignconf = NewSignNet.signInfo.mSignData.mSignconf[kvp.Key - 1];
                kvp.Value.SetConfig(mSignconf, NewSignNet.signInfo.mSignData.loginDay);

                // Remembers the tile whose config day equals loginDay so the highlight can move
                // onto it.
                if (day == mSignconf.day)
                {
                    mDayItemUI = kvp.Value;
                }

                // Renaming by config day keeps each tile's name matching its data.
                kvp.Value.name = "DayItemUI" + mSignconf.day;
            }
        }

        UITable_Table.Reposition();

        // Days 2 and 7 are the banner days, and the banner shows the first one not yet passed.
        // Example: loginDay 3 skips day 2 and uses day 7, config index 6.
        int[] superDays = new int[2] { 2, 7 };
        for (int i = 0; i < superDays.Length; i++)
        {
            if (NewSignNet.signInfo.mSignData.loginDay <= superDays[i])
            {
                Signconf mSignconf = NewSignNet.signInfo.mSignData.mSignconf[superDays[i] - 1];
                if (mSignconf != null)
                {
                    Cfg_ItemConfig mItemConfig = null;

                    // A reward id that is an item id is shown directly; otherwise it is looked up
                    // as a reward bundle, and the first prize that is a known item is shown.
                    if (ConfigData.Instance.ItemConfigDic.TryGetValue(mSignconf.reward, out mItemConfig))
                    {
                        UILabel_BannerDay.text = superDays[i].ToString();
                        SetupBanner(mItemConfig);
                        break;
                    }

                    Cfg_RewardConfig rewardConfig = null;
                    if (ConfigData.Instance.RewardConfigDic.TryGetValue(mSignconf.reward, out rewardConfig))
                    {

                        LIntArr rewardItemids = rewardConfig.PrizeIds;

                        for (int j = 0; j < rewardItemids.Length; j++)
                        {
                            Cfg_ItemConfig item_temp = null;

                            if (ConfigData.Instance.ItemConfigDic.TryGetValue(rewardItemids[j], out item_temp))
                            {
                                UILabel_BannerDay.text = superDays[i].ToString();
                                SetupBanner(item_temp);
                                break;
                            }
                        }
                        // Leaves the super-day loop once a reward bundle is found, even if none of
                        // its prizes is a known item; the next super day is tried only when
                        // neither lookup matches.
                        break;
                    }
                }
            }
        }

        if (mDayItemUI != null)
        {
            UISprite_bgEffect.transform.position = mDayItemUI.transform.position;
        }
        else
        {
            UISprite_bgEffect.gameObject.SetActive(false);
        }

        // Exactly one of the two sign buttons is active, chosen by canGet.
        NGUITools.SetActive(UIWidget_SignButton.gameObject, NewSignNet.signInfo.mSignData.canGet == 1);
        NGUITools.SetActive(UIWidget_CanNotSignButton.gameObject, NewSignNet.signInfo.mSignData.canGet != 1);
        return null;
    }

    void SetupBanner(Cfg_ItemConfig kItemConfig)
    {
        UILabel_BannerName.text = kItemConfig.ItemName;

        Cfg_CharacterConfig mCharacterConfig = null;

        // Only items whose ItemValue is a character config key get an icon; otherwise the icon
        // keeps its previous sprite.
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(kItemConfig.ItemValue, out mCharacterConfig))
        {
            // Any exception while setting the sprite name is logged, not rethrown.
            try
            {
                UISprite_BannerIcon.spriteName = mCharacterConfig.InsetName;
            }
            catch
            {
                Debug.LogError("SignPopUp Noknow InsetName" + mCharacterConfig.InsetName);
            }
        }
    }

    void OnCloseButtonClick(GameObject go)
    {
        NormalClose();
    }

    protected override void NormalClose()
    {
        // The follow-up runs after the popup is removed.
        UIManager.UnPop(this, () =>
        {
            int day = NewSignNet.signInfo.mSignData.loginDay;
            // After a sign-in with today's reward already claimed (canGet 0), the next day's
            // config goes to MorrowPop if that day exists. Example: loginDay 3 with seven entries
            // passes index 3, the fourth day; loginDay 7 fails the bound and no popup opens.
            if (bShowMorrowPop && day < NewSignNet.signInfo.mSignData.mSignconf.Length && NewSignNet.signInfo.mSignData.canGet == 0)
            {
                bShowMorrowPop = false;
                Signconf config = NewSignNet.signInfo.mSignData.mSignconf[day];
                UIManager.Pop(global::UIPop.MorrowPop, () =>
                {
                    UIManager.Get<MorrowPop>(global::UIPop.MorrowPop).OnOpen(config);
                });
            }
            else if (UIManager.IsPageActive(UIPage.MainPage))
            {
                // Otherwise, with the main page active, the show-order type is set to SignIn.
                UIShowOrderManager.Instance.SetOrderType(UIOrderType.SignIn);
            }
        }, true);
    }

    public override void OnEscape()
    {
        // Base escape handling runs first, then the popup closes by the same path as the close
        // button.
        base.OnEscape();

        OnCloseButtonClick(null);
    }
}
