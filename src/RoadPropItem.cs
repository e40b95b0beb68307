using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A coin or prop lying on the road. Its model (m_kRotateObject) spins in place. Picking a prop
/// starts its effect through OnAddPropItem for the prop's configured time, lengthened by the
/// selected character's rate for it; coins are RoadGoldItem.
/// </summary>
public class RoadPropItem : RoadBaseItem
{
    /// <summary>
    /// Degrees a second the model turns about its up axis.
    /// </summary>
    public const float ROTATE_SPEED = 180f;

    [SerializeField]
    protected PROP_TYPE m_kItemType;

    [SerializeField]
    protected Transform m_kRotateObject;

    [HideInInspector]
    public Vector3 m_vctRotateObjectStartPos;

    public PROP_TYPE ItemType
    {
        get { return m_kItemType; }
    }

    public Transform RotateObject
    {
        get { return m_kRotateObject; }
    }

    public virtual void Awake()
    {
        if (m_kRotateObject != null)
        {
            m_vctRotateObjectStartPos = m_kRotateObject.localPosition;
        }
    }

    public override void OnSpawnRoadPoolItem(TrackPiece kBelongTrackPiece, RoadPoolItem kParent)
    {
        base.OnSpawnRoadPoolItem(kBelongTrackPiece, kParent);
        if (m_kRotateObject != null)
        {
            m_kRotateObject.localPosition = m_vctRotateObjectStartPos;
            NGUITools.SetActive(m_kRotateObject.gameObject, true);
        }
    }

    protected virtual void Update()
    {
        if (m_kRotateObject != null)
        {
            m_kRotateObject.localRotation *= Quaternion.Euler(0, ROTATE_SPEED * Time.deltaTime, 0);
        }
    }

    /// <summary>
    /// A prop picked: it counts for the prop quests, its effect starts and the item leaves the road.
    /// </summary>
    public override void OnPick()
    {
        GameRoundInfo.PickPropNum.Value += 1;
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Pick_Prop, GameRoundInfo.PickPropNum.Value, false);
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Pick_Prop, 1, false);
        PlayerController.Instance.AddGameEffect(eEffectType.shiqvdaoju, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shiqvdaoju), EffectBindPoint.SpineTran);
        OnPickPropItemSound(true);
        OnAddPropItem(PropUtil.GetPropConfigByPropType(m_kItemType), this, UsePropReason.PickProp);
        RoadPackage.DespawnRoadPoolItem(this);
    }

    protected void OnPickPropItemSound(bool bProp)
    {
        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(bProp ? Sound.Hr_powerUp : Sound.Hr_gui_cash);
    }

    /// <summary>
    /// Starts the prop for its time in this run (GetPropLastTime).
    /// </summary>
    public static void OnAddPropItem(Cfg_PropConfig kConfig, RoadPropItem kItem, UsePropReason kReason)
    {
        if (kConfig == null)
        {
            return;
        }
        OnAddPropItem(kConfig, kItem, null, GetPropLastTime(kConfig), kReason, null);
    }

    /// <summary>
    /// Starts the prop's effect for dLastTime seconds, counting its use for the achievements;
    /// kOnEffectEnd runs when it ends, kOnAdded with the effect once it started.
    /// </summary>
    public static void OnAddPropItem(Cfg_PropConfig kConfig, RoadPropItem kItem, Action kOnEffectEnd, float dLastTime, UsePropReason kReason, Action<BasePropItemEffect> kOnAdded)
    {
        if (kConfig == null)
        {
            return;
        }
        BasePropItemEffect kEffect = null;
        switch (kConfig.PropType)
        {
            case PROP_TYPE.Magnet:
                kEffect = PropItemEffectManager.AddItemEffect<MagnetItemEffect>(kConfig, dLastTime, 0, kOnEffectEnd, false);
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Use_Magnet_Num);
                break;
            case PROP_TYPE.MagicFly:
                kEffect = PropItemEffectManager.AddItemEffect<MagicFlyItemEffect>(kConfig, dLastTime, 0, kOnEffectEnd, false);
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Use_MagicFly_Num);
                break;
            case PROP_TYPE.MagicEnergy:
                kEffect = PropItemEffectManager.AddItemEffect<MagicEnergyEffect>(kConfig, dLastTime, 0, kOnEffectEnd, false);
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Use_MagicEnergy_Num);
                break;
            case PROP_TYPE.MagicGold:
                kEffect = PropItemEffectManager.AddItemEffect<MagicGoldEffect>(kConfig, dLastTime, 2, kOnEffectEnd, false);
                break;
            case PROP_TYPE.MagicJump:
                kEffect = PropItemEffectManager.AddItemEffect<MagicJumpItemEffect>(kConfig, dLastTime, 0, kOnEffectEnd, false);
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Use_MagicJump_Num);
                break;
            case PROP_TYPE.MultiPoint:
                kEffect = PropItemEffectManager.AddItemEffect<MultiPointItemEffect>(kConfig, dLastTime, 0, kOnEffectEnd, false);
                break;
            case PROP_TYPE.Shield:
                kEffect = PropItemEffectManager.AddItemEffect<ShieldItemEffect>(kConfig, dLastTime, 0, kOnEffectEnd, false);
                break;
            case PROP_TYPE.GiantGold:
                kEffect = PropItemEffectManager.AddItemEffect<GiantGoldItemEffect>(kConfig, dLastTime, 0, kOnEffectEnd, false);
                break;
            default:
                Debug.LogError("No effect for prop: " + kConfig.PropType + " (" + kReason + ")");
                break;
        }
        if (kEffect != null && kOnAdded != null)
        {
            kOnAdded(kEffect);
        }
    }

    /// <summary>
    /// The prop's configured time, lengthened by the selected character's rate for the prop
    /// (Cfg_CharacterConfig.PropDic): 10 s with a rate of 0.1 last 11 s.
    /// </summary>
    public static float GetPropLastTime(Cfg_PropConfig kConfig)
    {
        float dTime = kConfig.PropLastTime;
        Cfg_CharacterConfig kCharConfig = null;
        float dRate = 0;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, out kCharConfig)
            && kCharConfig.PropDic != null && kCharConfig.PropDic.TryGetValue(kConfig.PropType, out dRate))
        {
            dTime *= 1f + dRate;
        }
        return dTime;
    }

    /// <summary>
    /// The double coin privilege was just bought. GameRoundInfo reads the privilege for every coin,
    /// so it counts from the next coin on; in a run the character flashes as for a picked coin.
    /// </summary>
    public static void GetDoubleCoin()
    {
        ShowCoinPrivilege();
    }

    /// <summary>
    /// The triple coin privilege was just bought; as GetDoubleCoin.
    /// </summary>
    public static void GetTripleCoin()
    {
        ShowCoinPrivilege();
    }

    static void ShowCoinPrivilege()
    {
        if (PlayerController.Instance != null && ISingleton<GameController>.Instance.HasStartedGame)
        {
            PlayerController.Instance.AddGameEffect(eEffectType.ShiQuJinBi, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.ShiQuJinBi), EffectBindPoint.SpineTran);
        }
    }
}
