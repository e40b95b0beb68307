using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owning, selecting and upgrading characters. A character's property levels are kept in
/// CharacterSaveData.CharacterInfo.LevelInfo, indexed by the prop config's CharaacterPropIndex
/// (index 0 is no property); they start at the config's CharacterStartLevel and end at its
/// CharacterMaxLevel. CharacterInfo.Level is the sum of them.
/// </summary>
public class CharacterUtil
{
    public static bool IsCharacterUnLocked(int iCharId)
    {
        return GDM.getSaveAbleData<CharacterSaveData>().m_OwnCharacterInfo.ContainsKey(iCharId);
    }

    /// <summary>
    /// Unlocks for the config's price: gold or diamonds through PlayerItemManager, real money
    /// through the product of that id. An owned character reports success at once.
    /// </summary>
    public static void RequestUnLockCharacter(int iCharId, FlowReason reason, Action<bool> callBack, COMMERCIAL_BUY_SCENE commercial = COMMERCIAL_BUY_SCENE.None)
    {
        if (IsCharacterUnLocked(iCharId))
        {
            if (callBack != null)
            {
                callBack(true);
            }
            return;
        }
        Cfg_CharacterConfig kConfig = null;
        if (!ConfigData.Instance.CharacterConfigDic.TryGetValue(iCharId, out kConfig))
        {
            return;
        }
        if (kConfig.UnLockType != CurrencyType.RMB)
        {
            Cfg_ItemConfig kItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(kConfig.UnLockType);
            PlayerItemManager.MinusItem(kItemConfig, kConfig.UnLockValue, true, false, reason, (bool obj) =>
            {
                if (obj)
                {
                    ExcuteUnLockCharacter(iCharId, true);
                }
                if (callBack != null)
                {
                    callBack(obj);
                }
            }, commercial);
        }
        else
        {
            Cfg_ProductInfoConfig kProductConfig = null;
            if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(kConfig.UnLockValue, out kProductConfig))
            {
                PurchaseUtil.PurchaseProduct(kProductConfig, (bool obj) =>
                {
                    if (obj)
                    {
                        ExcuteUnLockCharacter(iCharId, true);
                    }
                    if (callBack != null)
                    {
                        callBack(obj);
                    }
                }, "是否确认花费" + kProductConfig.CostPrice + "元解锁" + kConfig.Name + "?", commercial,
                SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EOthers));
            }
        }
    }

    /// <summary>
    /// Adds the character with its start levels, for the character page to point out; the first
    /// character owned is also selected.
    /// </summary>
    public static void ExcuteUnLockCharacter(int iCharId, bool bSaveData = true)
    {
        CharacterSaveData kSaveData = GDM.getSaveAbleData<CharacterSaveData>();
        Cfg_CharacterConfig kConfig = null;
        if (kSaveData.m_OwnCharacterInfo.ContainsKey(iCharId) || !ConfigData.Instance.CharacterConfigDic.TryGetValue(iCharId, out kConfig))
        {
            return;
        }
        CharacterSaveData.CharacterInfo kInfo = new CharacterSaveData.CharacterInfo();
        kInfo.LevelInfo = new int[kConfig.CharacterStartLevel.Length];
        for (int i = 0; i < kConfig.CharacterStartLevel.Length; i++)
        {
            kInfo.LevelInfo[i] = kConfig.CharacterStartLevel[i];
            kInfo.Level += kInfo.LevelInfo[i];
        }
        kInfo.IsShowTip = true;
        kSaveData.m_OwnCharacterInfo.Add(iCharId, kInfo);
        if (kSaveData.CurrentSelectedCharacterId == 0)
        {
            kSaveData.CurrentSelectedCharacterId = iCharId;
        }
        if (bSaveData)
        {
            kSaveData.Save();
        }
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_GIFT_SHOP");
        AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Get_Character_Num, 1, true);
    }

    /// <summary>
    /// Selects an owned character and saves the choice; a locked one is not selected.
    /// </summary>
    public static void SelectCharacter(int iCharId)
    {
        if (!IsCharacterUnLocked(iCharId))
        {
            return;
        }
        CharacterSaveData kSaveData = GDM.getSaveAbleData<CharacterSaveData>();
        kSaveData.CurrentSelectedCharacterId = iCharId;
        kSaveData.Save();
    }

    /// <summary>
    /// Owned characters the character page has not yet pointed out.
    /// </summary>
    public static List<int> NewCharacterUnTip()
    {
        List<int> listIds = new List<int>();
        foreach (var pair in GDM.getSaveAbleData<CharacterSaveData>().m_OwnCharacterInfo)
        {
            if (pair.Value.IsShowTip)
            {
                listIds.Add(pair.Key);
            }
        }
        return listIds;
    }

    public static int GetCharacterPropertyLevel(int iCharId, int iPropIndex)
    {
        CharacterSaveData.CharacterInfo kInfo = null;
        if (GDM.getSaveAbleData<CharacterSaveData>().m_OwnCharacterInfo.TryGetValue(iCharId, out kInfo)
            && kInfo.LevelInfo != null && iPropIndex >= 0 && iPropIndex < kInfo.LevelInfo.Length)
        {
            return kInfo.LevelInfo[iPropIndex];
        }
        Cfg_CharacterConfig kConfig = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(iCharId, out kConfig)
            && iPropIndex >= 0 && iPropIndex < kConfig.CharacterStartLevel.Length)
        {
            return kConfig.CharacterStartLevel[iPropIndex];
        }
        return 0;
    }

    public static int GetCharacterPropertyMaxLevel(int iCharId, int iPropIndex)
    {
        Cfg_CharacterConfig kConfig = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(iCharId, out kConfig)
            && iPropIndex >= 0 && iPropIndex < kConfig.CharacterMaxLevel.Length)
        {
            return kConfig.CharacterMaxLevel[iPropIndex];
        }
        return 0;
    }

    /// <summary>
    /// Raises one property of an owned character by iAddLevel, up to its max; false when the
    /// character is not owned or the property is already at max.
    /// </summary>
    public static bool UpgradeCharacter(int iCharId, int iPropIndex, int iAddLevel)
    {
        CharacterSaveData kSaveData = GDM.getSaveAbleData<CharacterSaveData>();
        CharacterSaveData.CharacterInfo kInfo = null;
        if (!kSaveData.m_OwnCharacterInfo.TryGetValue(iCharId, out kInfo) || kInfo.LevelInfo == null
            || iPropIndex < 0 || iPropIndex >= kInfo.LevelInfo.Length)
        {
            return false;
        }
        int iMaxLevel = GetCharacterPropertyMaxLevel(iCharId, iPropIndex);
        int iNewLevel = Mathf.Min(iMaxLevel, kInfo.LevelInfo[iPropIndex] + iAddLevel);
        if (iNewLevel <= kInfo.LevelInfo[iPropIndex])
        {
            return false;
        }
        kInfo.Level += iNewLevel - kInfo.LevelInfo[iPropIndex];
        kInfo.LevelInfo[iPropIndex] = iNewLevel;
        kSaveData.Save();
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Level_Up_Character, 1);
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Upgrade_Character, 1);
        return true;
    }

    public static void UpgradeCharacterToMax(int iCharId, int iPropIndex)
    {
        UpgradeCharacter(iCharId, iPropIndex, GetCharacterPropertyMaxLevel(iCharId, iPropIndex));
    }

    /// <summary>
    /// Every property of the character to its max; the character is unlocked first if needed.
    /// </summary>
    public static void UpgradeCharacterToMax(int iCharId)
    {
        ExcuteUnLockCharacter(iCharId, false);
        for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; i++)
        {
            int iPropIndex = ConfigData.Instance.PropConfigList[i].CharaacterPropIndex;
            if (iPropIndex != 0)
            {
                UpgradeCharacterToMax(iCharId, iPropIndex);
            }
        }
    }

    public static bool IsAllPropertyMaxLevel(int iCharId)
    {
        for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; i++)
        {
            int iPropIndex = ConfigData.Instance.PropConfigList[i].CharaacterPropIndex;
            if (iPropIndex != 0 && GetCharacterPropertyLevel(iCharId, iPropIndex) < GetCharacterPropertyMaxLevel(iCharId, iPropIndex))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Whether iItemId is the upgrade item of a property the character can still raise.
    /// </summary>
    public static bool IsPropItemCanLevelUpByItemId(int iItemId, int iCharId)
    {
        for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; i++)
        {
            Cfg_PropConfig kProp = ConfigData.Instance.PropConfigList[i];
            if (kProp.CharaacterPropIndex != 0 && kProp.UpgradeCostItem == iItemId
                && GetCharacterPropertyLevel(iCharId, kProp.CharaacterPropIndex) < GetCharacterPropertyMaxLevel(iCharId, kProp.CharaacterPropIndex))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Whether the items owned pay for the next level of one of the character's properties; the
    /// next level costs 20 + 10 per level already reached, as CharacterPropertyItem charges it.
    /// </summary>
    public static bool CanUpgradeAnyProperty(int iCharId)
    {
        if (!IsCharacterUnLocked(iCharId))
        {
            return false;
        }
        for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; i++)
        {
            Cfg_PropConfig kProp = ConfigData.Instance.PropConfigList[i];
            if (kProp.CharaacterPropIndex == 0)
            {
                continue;
            }
            int iLevel = GetCharacterPropertyLevel(iCharId, kProp.CharaacterPropIndex);
            if (iLevel < GetCharacterPropertyMaxLevel(iCharId, kProp.CharaacterPropIndex)
                && PlayerItemManager.getItemNumById(kProp.UpgradeCostItem) >= 20 + iLevel * 10)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The character's attack times iMulti.
    /// </summary>
    public static int GetCurrentAttack(int iCharId, int iMulti)
    {
        Cfg_CharacterConfig kConfig = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(iCharId, out kConfig))
        {
            return kConfig.Attack * iMulti;
        }
        return 0;
    }
}
