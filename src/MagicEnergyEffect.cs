using UnityEngine;

/// <summary>
/// 魔晶能量: the character glows with magic energy and speed lines while it lasts.
/// </summary>
public class MagicEnergyEffect : BasePropItemEffect
{
    public override PROP_TYPE PropType
    {
        get { return PROP_TYPE.MagicEnergy; }
    }

    public override void OnStart()
    {
        if (PlayerController.Instance != null)
        {
            PlayerController.Instance.AddGameEffect(eEffectType.mojingnengliang, 0, EffectBindPoint.SpineTran);
            PlayerController.Instance.AddGameEffect(eEffectType.mojing_suduxian, 0, EffectBindPoint.SpineTran);
        }
    }

    public override void OnEnd()
    {
        SingletonOnAwake<EffectControl>.Instance.RecycleEffect(eEffectType.mojingnengliang);
        SingletonOnAwake<EffectControl>.Instance.RecycleEffect(eEffectType.mojing_suduxian);
    }
}
