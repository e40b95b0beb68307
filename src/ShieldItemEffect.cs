/// <summary>
/// 魔晶护盾: while it lasts obstacles do not harm the character (PlayerController).
/// </summary>
public class ShieldItemEffect : BasePropItemEffect
{
    public override PROP_TYPE PropType
    {
        get { return PROP_TYPE.Shield; }
    }
}
