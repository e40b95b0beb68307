/*
 * Tracks the selected pet's skills during a run. Init resets state, subscribes to energy and
 * pet-change events, and loads the pet's skill configs. Passive skills apply score, gold or revive
 * bonuses at once, while active skills wait for energy. Each PET_ADD_ENERGY event adds one point;
 * when the total reaches the cost for the pet's star level, the active skills fire through
 * NewGamePet. Their callback adds the matching prop with a longer duration. Energy stays locked
 * until the prop callback resets it to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class PetSkillManager : SingleTon<PetSkillManager>
{
    #region 变量管理
    //激活技能
    bool bIsTakingSkill = false;        //技能激活中（技能冷却）
    bool bPetReviveActive = false;      //宠物复活技能可用

    #region 技能数据管理
    /// <summary>
    /// True only when the current star level has an energy cost; 0 means no active skill can
    /// charge.
    /// </summary>
    public bool IsSkillActive
    {
        get { return needEnergy > 0; }
    }

    public int ScoreMultiply
    {
        get { return iScoreMultiply.Value; }
        private set { iScoreMultiply.Value = value; }
    }

    public float GoldMultiply 
    {
        get { return iGoldMultiply.Value; }
        private set { iGoldMultiply.Value = value; }
    }

    public bool PetReviveActive
    {
        get { return bPetReviveActive; }
        private set { bPetReviveActive = value; }
    }

    VarInt iScoreMultiply = new VarInt();
    VarFloat iGoldMultiply = new VarFloat();
    #endregion

    //任务
    public float goldMultipy = 1f;
    /// <summary>
    /// Points gathered toward needEnergy. Only OnAddPropItemCallBack sets it back to 0; Reset
    /// leaves it unchanged.
    /// </summary>
    public int currentEnergy;

    //宠物
    Cfg_PetConfig currentPetConfig;                                             //当前宠物配置
    bool isOwnPet;                                                              //目前是否拥有宠物
    int needEnergy;                                                             //升星后需要能量
    int currentStrengLevel;                                                     //当前宠物星级
    List<Cfg_PetSkillConfig> currentSkillConfig = new List<Cfg_PetSkillConfig>();    //当前宠物技能配置列表

    #endregion

    #region C,L and init
    public void Init()
    {
        // Reset runs before InitPetSkill so a previous pet's bonuses are cleared before the new
        // pet's passive skills apply.
        Reset();

        EventDispatcher.GameWorld.Regist("PET_ADD_ENERGY", new MyEventHandler(AddEnergy));
        EventDispatcher.GameWorld.Regist("PET_ID_ONCHANGE", new MyEventHandler(PetIdOrStrengLevelChange));
        EventDispatcher.GameWorld.Regist("PET_STRENGLEVEL_ONCHANGE", new MyEventHandler(PetIdOrStrengLevelChange));

        InitPetSkill();
    }
    #endregion

    #region init data
    public void Reset()
    {
        needEnergy = 0;             //技能冷却中

        ScoreMultiply = 0;
        goldMultipy = 1f;
        GoldMultiply = 0;
        PetReviveActive = false;
    }
    #endregion

    #region 宠物技能
    #region 宠物技能逻辑
    /// <summary>
    /// 宠物技能能量增加！
    /// </summary>
    public object AddEnergy(params object[] objs)
    {
        // Ignored while a skill is running or when the level has no energy cost; the second check
        // also keeps the division below from using 0.
        if (bIsTakingSkill || needEnergy == 0)
        { return null; }

        int iAddEnergy = 1;

        currentEnergy += iAddEnergy;
        // Example: with needEnergy 20, currentEnergy 5 becomes 6 and the bar receives 0.3.
        float fEnergyPercent = (float)currentEnergy / (float)needEnergy;

        //分发进度条事件
        EventDispatcher.GameWorld.DispatchEvent("PET_UPDATE_ENERGY", new object[] { fEnergyPercent });
        
        if (currentEnergy >= needEnergy)
        {
            // Set before TriggerSkill so further energy events are ignored until the prop callback
            // clears it.
            bIsTakingSkill = true;
            TriggerSkill();
        }

        return null;
    }

    /// <summary>
    /// 宠物更换或者升星后
    /// </summary>
    public object PetIdOrStrengLevelChange(params object[] objs)
    {
        // Energy gathered so far carries over the change, since Reset does not clear
        // currentEnergy.
        Reset();
        InitPetSkill();

        return null;
    }

    /// <summary>
    /// 初始化被动技能
    /// </summary>
    void InitPetSkill()
    {
        int iCurrentPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId; 
        // If the selected id has no config, nothing more is loaded and PET_UPDATE_SKILL_STATE is
        // not sent.
        isOwnPet = ConfigData.Instance.PetConfigDic.TryGetValue(iCurrentPetId, out currentPetConfig);
        if (! isOwnPet)
        { return; }

        currentSkillConfig.Clear();
        currentStrengLevel = PetUtil.GetPetStrengLevel(iCurrentPetId);
        // Energy is indexed by star level. Example: with three entries and level 3, needEnergy is
        // 0, so the active skill never charges.
        needEnergy = currentPetConfig.Energy.Count() <= currentStrengLevel ? 0 : currentPetConfig.Energy[currentStrengLevel];
        for (int i = 0; i < currentPetConfig.SkillId.Count; i++)
        {
            Cfg_PetSkillConfig kConfig = null;
            // A skill id missing from PetSkillConfigDic ends the loop and skips the state event,
            // so skills listed after it are not loaded.
            if (! ConfigData.Instance.PetSkillConfigDic.TryGetValue(currentPetConfig.SkillId[i], out kConfig))
            { return; }

            if (kConfig.IsPassive)
            {
                TriggerSkillPassive(kConfig);
                currentSkillConfig.Add(kConfig);
            }
        }

        EventDispatcher.GameWorld.DispatchEvent("PET_UPDATE_SKILL_STATE");
    }

    /// <summary>
    /// 触发技能
    /// </summary>
    public void TriggerSkill()
    {
        if (!isOwnPet)
        { return; }

        for (int i = 0; i < currentPetConfig.SkillId.Count; i++)
        {
            Cfg_PetSkillConfig kConfig = null;
            if (!ConfigData.Instance.PetSkillConfigDic.TryGetValue(currentPetConfig.SkillId[i], out kConfig))
            { return; }

            if (! kConfig.IsPassive)
            {
                TriggerSkillActive(currentPetConfig.SkillEffet, kConfig.ID);
                // Adding active skills here lets TriggerSkillActiveCallBack find them by id; the
                // Contains check keeps repeats out.
                if (!currentSkillConfig.Contains(kConfig))
                {
                    currentSkillConfig.Add(kConfig);
                }
                
             }
        }
    }

    #region 技能助手
    void TriggerSkillPassive(Cfg_PetSkillConfig kConfig)
    {
        switch (kConfig.SkillType)
        {
            case SKILL_TYPE.ScoreMulti1:
            case SKILL_TYPE.ScoreMulti2:
                {
                    // SkillParam is indexed by star level, like Energy.
                    ScoreMultiply = (int)kConfig.SkillParam[currentStrengLevel];
                    break;
                }

            case SKILL_TYPE.MoreMoney1:
            case SKILL_TYPE.MoreMoney2:
                {
                    GoldMultiply = kConfig.SkillParam[currentStrengLevel];
                    break;
                }

            case SKILL_TYPE.Revive:
                {
                    PetReviveActive = true;
                    break;
                }
        }
    }

    /// <summary>
    /// 宠物复活触发
    /// </summary>
    public void TriggerSkillRevive(bool posAdjust)
    {
        if (currentPetConfig == null)
        { return; }

        // Uses the fixed skill id 10008; the callback acts only if a loaded skill has that ID.
        NewGamePet.Instance.TriggerFireSkill(currentPetConfig.SkillEffet, 0.5f, TriggerSkillActiveCallBack, 
                                             10008, posAdjust);        
    }

    //技能生效
    void TriggerSkillActive(eEffectType effectType, int IskillId)
    {
        NewGamePet.Instance.TriggerFireSkill(effectType, 0.5f, TriggerSkillActiveCallBack, IskillId, false);
    }

    void TriggerSkillActiveCallBack(int iSkillId)
    {
        // Only MagicEnergy, Magnet and MagicFly skills create props; any other type or an unknown
        // id does nothing here.
        Cfg_PetSkillConfig kConfig = currentSkillConfig.Find(cfg => cfg.ID == iSkillId);
        if (kConfig == null)
        { return; }

        switch(kConfig.SkillType)
        {
            case SKILL_TYPE.MagicEnergy:
                OnAddPropItem(kConfig, PROP_TYPE.MagicEnergy);
                break;

            case SKILL_TYPE.Magnet:
                OnAddPropItem(kConfig, PROP_TYPE.Magnet);
                break;

            case SKILL_TYPE.MagicFly:
                OnAddPropItem(kConfig, PROP_TYPE.MagicFly);
                break;
        }
    }

    /// <summary>
    /// 创建道具
    /// </summary>
    void OnAddPropItem(Cfg_PetSkillConfig kPetSkillConfig, PROP_TYPE kPropType)
    {
        // The prop lasts for its own configured duration plus the skill parameter for the current
        // star level.
        Cfg_PropConfig kPropConfig = ConfigData.Instance.PropConfigList.Find(cfg => cfg.PropType == kPropType);
        float fPropLastTime = kPropConfig.PropLastTime + kPetSkillConfig.SkillParam[currentStrengLevel];
        RoadPropItem.OnAddPropItem(kPropConfig, null, OnAddPropItemCallBack, fPropLastTime, UsePropReason.PetSkill, null);
        EventDispatcher.GameWorld.DispatchEvent("PET_UI_SKILL_EFFECT", currentPetConfig.IconEffect, true);
    }

    /// <summary>
    /// 创建道具callback
    /// </summary>
    void OnAddPropItemCallBack ()
    {
        // Clears energy and the lock so charging can start again, then turns the UI skill effect
        // off.
        currentEnergy = 0;
        bIsTakingSkill = false;
        EventDispatcher.GameWorld.DispatchEvent("PET_UPDATE_ENERGY", 0f);
        if (currentPetConfig != null)
        {
            EventDispatcher.GameWorld.DispatchEvent("PET_UI_SKILL_EFFECT", currentPetConfig.IconEffect, false);
        }
    }
    #endregion
    #endregion

    #region 游戏开始与结束
    /// <summary>
    /// 游戏开始
    /// </summary>
    public void OnStartGame()
    {
        EventDispatcher.GameWorld.DispatchEvent("PET_UPDATE_ENERGY", 0f);
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    public void OnEndGame()
    {
        // Reuses the prop callback to clear energy and the UI effect at the end of a run.
        OnAddPropItemCallBack();

        bIsTakingSkill = false;
    }
    #endregion
    #endregion
}
