/// <summary>
/// SIM card operator as SkyNet.GetSimCardType reports it; -1 when unknown.
/// </summary>
public enum MOBILE_OPERATE_TYPE
{
    CHINA_TELECOM = 3,
}
