using UnityEngine;

/// <summary>
/// 魔晶飞行 (also the short strong buff after a revive): while it lasts the character flies over
/// the obstacles (PlayerController), trailing the blue burst.
/// </summary>
public class MagicFlyItemEffect : BasePropItemEffect
{
    public override PROP_TYPE PropType
    {
        get { return PROP_TYPE.MagicFly; }
    }

    public override void OnStart()
    {
        if (PlayerController.Instance != null)
        {
            PlayerController.Instance.AddGameEffect(eEffectType.baofatuowei_blue, 0, EffectBindPoint.SpineTran);
        }
    }

    public override void OnEnd()
    {
        SingletonOnAwake<EffectControl>.Instance.RecycleEffect(eEffectType.baofatuowei_blue);
    }
}
