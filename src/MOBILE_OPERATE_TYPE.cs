/// <summary>
/// SIM card operator as SkyNet.GetSimCardType reports it (SkyNet.CM, UNICOM, TELECOM); -1 when
/// unknown.
/// </summary>
public enum MOBILE_OPERATE_TYPE
{
    CHINA_TELECOM = SkyNet.TELECOM,
}
