/*
 * Manages pet ownership and progress kept in PetSaveData. Pets can be unlocked with gold, another
 * currency or a real-money purchase, and pets gain level and strength level. Derived values such
 * as skill cooldown and prop bonuses are read from config. RequestUnLockPet picks a payment path
 * and, on success, hands off to ExcuteUnLockPet, which writes the save data, selects a first pet
 * and fires the unlock events. Init must run after the server config is synced to fill
 * PetCostConfig, whose gold prices then take priority over each pet's configured unlock cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetUtil{
	/// <summary>
	/// Maps a pet id to a gold price and is filled by Init from the server config. An entry here
	/// overrides the pet's configured unlock currency and value in RequestUnLockPet.
	/// </summary>
	public static Dictionary<int, int> PetCostConfig = new Dictionary<int, int>();
 
	/// <summary>
	/// Upper bound for Level, applied by UpgradePet; strength level has its own per-pet cap taken
	/// from LevelUpType.Count.
	/// </summary>
	public const int MaxLevel = 80;

	public const int MaxEnergy = 100;


	/// <summary>
	/// Charges for a pet and unlocks it, then reports the outcome through callBack once the charge
	/// or purchase completes. A pet that is already owned reports true at once with no charge.
	/// </summary>
	public static void RequestUnLockPet(int iPetId, FlowReason reason,System.Action<bool> callBack, COMMERCIAL_BUY_SCENE commercial)
	{
		if (IsPetUnLocked(iPetId))
		{
			if(null != callBack)
			{
				callBack(true);
			}
			return;
		}
		// If iPetId has no config entry, nothing is charged and callBack is never invoked.
		Cfg_PetConfig kPetConfig = null;
		if (ConfigData.Instance.PetConfigDic.TryGetValue(iPetId, out kPetConfig))
		{ 
            CurrencyType type = kPetConfig.UnLockType;
            var cost = kPetConfig.UnLockValue;

            int Cost = 0;
            // A server-supplied price takes priority and is charged in gold whatever the pet's
            // UnLockType is. Only this path logs the pet-page buy event with the gold cost.
            if (PetCostConfig.TryGetValue(iPetId, out Cost))
            {
                Cfg_ItemConfig kItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Gold);
                PlayerItemManager.MinusItem(kItemConfig, Mathf.RoundToInt(Cost), true, false, reason, (bool obj) =>
                {
                    if (obj)
                    {
                        ExcuteUnLockPet(iPetId, true);
                        DsTrack.MyCustomEventFlow(DlogSceneName.PetPage.ToString(), COMMERCIAL_BUY_SCENE.Pet_Page_Buy_Pet.ToString(),
                        iPetId.ToString(), Cost.ToString());
                    }
                    if (null != callBack)
                    {
                        callBack(obj);
                    }
                }, commercial);
            }
            else if(type != CurrencyType.RMB)
			{
				Cfg_ItemConfig kItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(type);
				PlayerItemManager.MinusItem(kItemConfig, Mathf.RoundToInt(cost), true, false, reason, (bool obj) =>
				{
					if(obj)
					{
						ExcuteUnLockPet(iPetId, true);
					}
					if(null != callBack)
					{
						callBack(obj);
					}
				}, commercial);
			}
			else
			{
				Cfg_ProductInfoConfig kProductConfig = null;
				// For RMB, UnLockValue is used as a product id, not as a price. If no product
				// matches, no purchase starts and callBack is never invoked.
				if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(cost, out kProductConfig))
				{
                    DsTrack.MyCustomEventFlow(DlogSceneName.cilckBuy.ToString(), commercial.ToString(),
                        kProductConfig.ID.ToString(), kProductConfig.CostPrice.ToString());
					// The confirmation text carries the product price and the pet name; whether
					// the dialog appears follows the second-confirm setting for EOthers.
					PurchaseUtil.PurchaseProduct(kProductConfig, (bool obj) => {
						if(obj)
						{
                            ExcuteUnLockPet(kPetConfig.ID, true);
                        }
						if(null != callBack)
						{
							callBack(obj);
						}
						// The negative price, rounded up, is written to the money flow after every
						// purchase result, success or failure.
						DsTrack.MyMoneyFlow(0, -Mathf.CeilToInt(kProductConfig.CostPrice), reason, 99);
					}, "是否确认花费" + kProductConfig.CostPrice + "元解锁" + kPetConfig.Name + "?", commercial, 
					SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EOthers));
				}
			}
		}
	}

	/// <summary>
	/// Adds iPetId to the owned-pet map and writes the save only when SaveData is true. Unlocking a
	/// pet that is already owned changes nothing and only logs an error.
	/// </summary>
	public static void ExcuteUnLockPet(int iPetId, bool SaveData = true)
	{
        // Pet 70001 is added first, without a save, and the nested call cannot recurse again
        // because its own id is 70001. Because it is added first, it becomes CurrentSelectedPetId
        // when no pet was selected, and it is written out by this call's Save when that runs.
        if(iPetId != 70001 && !IsPetUnLocked(70001))
        {//新手小鸟特殊处理
            ExcuteUnLockPet(70001, false);
        }
        if (GDM.getSaveAbleData<PetSaveData>() != null)
		{
			if (!GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.ContainsKey(iPetId))
			{
				PetSaveData.PetInfo kPetInfo = new PetSaveData.PetInfo();
				GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.Add(iPetId, kPetInfo);
				// A selected id of 0 means no pet is chosen yet, so the first pet added becomes
				// the selection and InitIdlePet runs for it.
				if (GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId == 0)
				{
					GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId = iPetId;
					NewGamePet.Instance.InitIdlePet();
				}
				if (SaveData)
				{
					GDM.getSaveAbleData<PetSaveData>().Save();
				}
				// The shop and unlock events, the daily quest progress and the achievement
				// progress are raised only for a newly added pet.
				EventDispatcher.GameWorld.DispatchEvent("UPDATE_GIFT_SHOP");
				EventDispatcher.GameWorld.DispatchEvent("UNLOCK_PET", iPetId);
				//更新每日任务拥有宠物状态
				DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Own_Pet, 1, true);
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Own_Pet, 1, true);
                DsTrack.MyCustomEventFlow(DlogSceneName.PetPage.ToString(), DlogButtonName.GetPet.ToString(),
                    iPetId.ToString());
            }
			else
			{
				DebugController.LogError(DebugType.Pet, "已经解锁了宠物 : " + iPetId + ",无法重复解锁...");
			}
		}
	}

    /// <summary>
    /// Ownership means the id is a key in m_OwnPetInfo; the stored PetInfo contents play no part.
    /// </summary>
    public static bool IsPetUnLocked(int iCharId)
    {
        return GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.ContainsKey(iCharId);
    }

	//升级某个角色特定等级
	public static bool UpgradePet(int iCharId, int AddLevel)
	{
		if (GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.ContainsKey(iCharId))
		{
            int level = GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo[iCharId].Level;
			// Example: level 78 with AddLevel 5 becomes 80, clamped to MaxLevel. A pet that isn't
			// owned returns false and nothing is saved.
			int NewLevel = Mathf.Min(level + AddLevel, MaxLevel);
			GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo[iCharId].Level = NewLevel;
			GDM.Save(SAVE_DATA_TYPE.PetSaveData);

            //升级类信息上报
            DsTrack.Click(DlogSceneName.PetLevelReport, iCharId.ToString(), NewLevel.ToString());
			return true;
		}
		return false;
	}

	//升级某个角色一级
	public static bool UpgradePetOneLevel(int iPetId)
	{
		Cfg_PetConfig cfg = ConfigData.Instance.PetConfigDic[iPetId];
		if (cfg == null)
		{
			DebugController.LogError(DebugType.Pet, "UpgradePetOneLevel() can`t find Cfg_PetConfig id = iPetId");
			return false;
		}

		// The strength cap is the number of LevelUpType entries. At the cap nothing changes, yet
		// the change event still fires and true is returned.
		int maxLevel = cfg.LevelUpType.Count;
		int level = GetPetStrengLevel(iPetId);
		if (level < maxLevel)
		{
			PetSaveData.PetInfo PetInfo;
			GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.TryGetValue(iPetId, out PetInfo);
			PetInfo.StrengLevel++;
			GDM.getSaveAbleData<PetSaveData>().Save();
		}
		EventDispatcher.GameWorld.DispatchEvent("PET_STRENGLEVEL_ONCHANGE");
		return true;
	}

	//升级某个角色一直到极限
	public static bool UpgradePetToMax(int iPetId)
	{
		Cfg_PetConfig cfg = ConfigData.Instance.PetConfigDic[iPetId];
		if (cfg == null)
		{
			DebugController.LogError(DebugType.Pet, "UpgradeCharacterToMax() can`t find Cfg_PetConfig id = iPetId");
			return false;
		}

		// Works like UpgradePetOneLevel but jumps straight to the cap, e.g. from 1 to 4 when
		// LevelUpType has four entries.
		int maxLevel = cfg.LevelUpType.Count;
		int level = GetPetStrengLevel(iPetId);
		if (level < maxLevel)
		{
			PetSaveData.PetInfo PetInfo;
			GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.TryGetValue(iPetId, out PetInfo);
			PetInfo.StrengLevel = maxLevel;
			GDM.getSaveAbleData<PetSaveData>().Save();
		}
		EventDispatcher.GameWorld.DispatchEvent("PET_STRENGLEVEL_ONCHANGE");
		return true;
	}

	public static int GetPetLevel(int petID)
	{
		// A pet that isn't owned reports level 1, while GetPetStrengLevel reports 0 for it.
		int petLevel = 1;

		if (GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.ContainsKey(petID))
		{
			petLevel = GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo[petID].Level;
		}

		return petLevel;
	}

	public static int GetPetStrengLevel(int petID)
	{
		int strengLevel = 0;

		if (GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.ContainsKey(petID))
		{
			strengLevel = GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo[petID].StrengLevel;
		}

		return strengLevel;
	}

	public static float GetCurrentSkillCDTime(int PetID)
	{
		Cfg_PetConfig petConfig = null;
		float CurrentSkillCDTime = -1;
		int petLevel = GetPetLevel(PetID);
		if (ConfigData.Instance.PetConfigDic.TryGetValue(PetID, out petConfig))
		{
			// The cooldown drops by one at level 2 and by one more every three levels. Level 1
			// gives floor(0.67)=0, level 2 gives 1, level 5 gives 2 and level 80 gives 27 off
			// SkillCD. The result is -1 when the pet has no config.
			float Addvalue = Mathf.Floor((petLevel - 2) / 3f + 1);
			CurrentSkillCDTime = petConfig.SkillCD - Addvalue;
		}
        return CurrentSkillCDTime;
    }

	/// <summary>
	/// Returns the pet's configured bonus for propType, or 0 when the pet or the prop type has no
	/// entry; ownership and level are not taken into account.
	/// </summary>
	public static int GetAddPropAttribute(int petID, PROP_TYPE propType)
	{
		Cfg_PetConfig petConfig = null;
		if (ConfigData.Instance.PetConfigDic.TryGetValue(petID, out petConfig))
		{
			int addattr = 0;
			if (petConfig.PropDic.TryGetValue(propType, out addattr))
			{
				return addattr;
			}
		}
		return 0;
	}

    public static void Init()
    {
        // Runs only after the server config is synced; otherwise PetCostConfig keeps its previous
        // contents.
        if (ServerConfig.Syned)
        {
            string str = ServerConfig.GetConfig(ServerConfigType.pet);
            // The expected format is id:price pairs separated by semicolons, so "5:300;6:450"
            // gives {5:300, 6:450}. An entry without exactly one colon, including the empty entry
            // from an empty string or a trailing semicolon, is logged and skipped, and non-numeric
            // parts are skipped silently.
            string[] strArr = str.Split(';');
            PetCostConfig.Clear();
            for(int i=0;i<strArr.Length;i++)
            {
                string[] strArrr = strArr[i].Split(':');
                if(strArrr.Length != 2)
                {
                    Debug.LogError("PetUtil Init()" + strArr[i] +"配置错误!");
                    continue;
                }
                int key = 0;
                int value = 0;
                if(int.TryParse(strArrr[0],out key) && int.TryParse(strArrr[1],out value))
                {
                    // Dictionary.Add throws if the same pet id appears twice, since the map is
                    // cleared only once, before the loop.
                    PetCostConfig.Add(key, value);
                }
            }
        }
        
    }

    public static void PlayPetSound(int iPetId)
    {
        Cfg_PetConfig kPetConfig = null;
        if (ConfigData.Instance.PetConfigDic.TryGetValue(iPetId, out kPetConfig))
        {
            // The three idle sounds of every configured pet are passed as the mutex list with
            // isCloseMutexSound set. Sound needs members named after each Model with _idle1 to
            // _idle3, or Enum.Parse throws.
            List<Sound> effectSounds = new List<Sound>();
            for (int i = 0; i < ConfigData.Instance.PetConfigList.Count; ++i)
            {
                for (int j = 1; j < 4; ++j)
                {
                    effectSounds.Add((Sound)System.Enum.Parse(typeof(Sound), ConfigData.Instance.PetConfigList[i].Model + "_idle" + j));
                }                
            }
            // Random.Range with int bounds excludes the upper bound, so one of _idle1, _idle2 or
            // _idle3 is chosen.
            SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic((Sound)System.Enum.Parse(typeof(Sound), kPetConfig.Model + "_idle" + Random.Range(1, 4)), false, 10.0f, 1.0f, isCloseMutexSound: true, mutexSoundList: effectSounds, rolloffMode: AudioRolloffMode.Linear);
        }
    }

    /// <summary>
    /// Returns the pet's position in PetConfigList, or -1 when the id isn't configured.
    /// </summary>
    public static int GetIndex(int iPetId)
    {
        Cfg_PetConfig kPetConfig = null;
        if (ConfigData.Instance.PetConfigDic.TryGetValue(iPetId, out kPetConfig))
        {
            return ConfigData.Instance.PetConfigList.IndexOf(kPetConfig);
        }
        return -1;
    }

    /// <summary>
    /// 判断当前的宠物是否有可升级的属性(跟金币升级不相关)
    /// </summary>
    /// <returns>对应的属性可升级true</returns>
    public static bool CurPetHaveUpdateProperty()
    {
        int iPetID = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;

        // The strength level indexes both LevelUpType and LevelUpNum. At level 0 the player's
        // stock of currency LevelUpType[0] is compared with LevelUpNum[0], and at the cap the
        // result is false.
        Cfg_PetConfig PetConfigDate = ConfigData.Instance.PetConfigDic[iPetID];
        int level = GetPetStrengLevel(iPetID);
        if (level < PetConfigDate.LevelUpType.Count)
        {
            Cfg_ItemConfig kItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(PetConfigDate.LevelUpType[level]);
            int currNum = PlayerItemManager.getCurrentItemNumByType(kItemConfig.ItemType);
            bool result = currNum >= PetConfigDate.LevelUpNum[level];
            return result;
        }
        return false;
    }

    /// <summary>
    /// The count includes pet 70001, which is added on the first unlock of any pet.
    /// </summary>
    public static int GetOwnPetNum()
    {
        return GDM.getSaveAbleData<PetSaveData>().m_OwnPetInfo.Count;
    }
}
