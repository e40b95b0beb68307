using UnityEngine;

/// <summary>
/// 魔力金币: while it lasts the character's Silver2Gold trigger is on, and every coin it touches
/// turns into a double coin (RoadGoldItem.ChangeItem2DoubleGold), worth the effect's parameter.
/// </summary>
public class MagicGoldEffect : BasePropItemEffect
{
    public override PROP_TYPE PropType
    {
        get { return PROP_TYPE.MagicGold; }
    }

    /// <summary>
    /// Worth of a coin turned by the working MagicGold, 2 when none works.
    /// </summary>
    public static int GoldMulti
    {
        get
        {
            MagicGoldEffect kEffect = PropItemEffectManager.GetItemEffect<MagicGoldEffect>();
            return kEffect != null && kEffect.m_dParam > 1 ? Mathf.RoundToInt(kEffect.m_dParam) : 2;
        }
    }

    public override void OnStart()
    {
        SetTrigger(true);
    }

    public override void OnEnd()
    {
        SetTrigger(false);
    }

    static void SetTrigger(bool bEnable)
    {
        CharacterPickItemController kController = CharacterPickItemController.GetPickController(TriggerType.Silver2Gold);
        if (kController != null)
        {
            kController.SetColliderState(bEnable);
        }
    }
}
