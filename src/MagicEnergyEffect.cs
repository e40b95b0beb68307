using UnityEngine;

/// <summary>
/// 魔晶能量 (also the pre-run sprint): while it lasts the character sprints at SPEED_MULTI times
/// its speed through the obstacles (PlayerController), glowing with magic energy and speed lines.
/// </summary>
public class MagicEnergyEffect : BasePropItemEffect
{
    public const float SPEED_MULTI = 2f;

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
