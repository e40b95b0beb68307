/// <summary>
/// A coupon (话费) slot on the road. Laid while CollectExchangeGenerator has a coupon due (the run
/// has passed its next distance), it shows the coupon of the value GenerateExchangeValue draws;
/// picked, that value goes into the run's coupons (OnPickItem), which the result page submits.
/// Otherwise the slot stays empty.
/// </summary>
public class RoadExchangeItem : RoadPropItem
{
    private int m_iExchangeValue;

    public override void OnSpawnRoadPoolItem(TrackPiece kBelongTrackPiece, RoadPoolItem kParent)
    {
        base.OnSpawnRoadPoolItem(kBelongTrackPiece, kParent);
        m_iExchangeValue = 0;
        if (CollectExchangeGenerator.ShouldGenerateExchange)
        {
            bool bWelfareExchange;
            m_iExchangeValue = CollectExchangeGenerator.GenerateExchangeValue(out bWelfareExchange);
        }
        if (m_kRotateObject != null)
        {
            NGUITools.SetActive(m_kRotateObject.gameObject, m_iExchangeValue > 0);
        }
    }

    public override void OnPick()
    {
        if (m_iExchangeValue <= 0)
        {
            return;
        }
        PlayerController.Instance.AddGameEffect(eEffectType.shiqudaoju_blue, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shiqudaoju_blue), EffectBindPoint.SpineTran);
        OnPickPropItemSound(true);
        CollectExchangeGenerator.OnPickItem(m_iExchangeValue);
        m_iExchangeValue = 0;
        RoadPackage.DespawnRoadPoolItem(this);
    }
}
