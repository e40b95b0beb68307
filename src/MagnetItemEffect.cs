using UnityEngine;

/// <summary>
/// 魔力磁石: while it lasts the character's coin trigger reaches MAGNET_RANGE, so coins of every
/// lane fly to the player (CharacterPickItemController sends them flying while its range differs
/// from the default).
/// </summary>
public class MagnetItemEffect : BasePropItemEffect
{
    public const float MAGNET_RANGE = 8f;

    public override PROP_TYPE PropType
    {
        get { return PROP_TYPE.Magnet; }
    }

    public override void OnStart()
    {
        CharacterPickItemController kController = CharacterPickItemController.GetPickController(TriggerType.CircleSearchGold);
        if (kController != null)
        {
            kController.UpdatePickRange(MAGNET_RANGE);
        }
    }

    public override void OnEnd()
    {
        CharacterPickItemController kController = CharacterPickItemController.GetPickController(TriggerType.CircleSearchGold);
        if (kController != null)
        {
            kController.ResetPickRange();
        }
    }
}
