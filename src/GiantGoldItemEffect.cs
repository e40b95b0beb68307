/// <summary>
/// 巨型金币: the giant coin is worth GOLD_NUM coins to the run's gold as it is picked; its bar
/// shows for the prop's time.
/// </summary>
public class GiantGoldItemEffect : BasePropItemEffect
{
    public const int GOLD_NUM = 50;

    public override PROP_TYPE PropType
    {
        get { return PROP_TYPE.GiantGold; }
    }

    public override void OnStart()
    {
        GameRoundInfo.AddGold(GOLD_NUM);
    }
}
