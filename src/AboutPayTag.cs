/// <summary>
/// Payment-related tags with explicit values 0 to 9; PayTag_null, at 0, is also the enum's default
/// value.
/// </summary>
public enum AboutPayTag
{
	PayTag_null           = 0,
	PayTag_WeiXin_Install = 1,
	PayTag_WeiXin_Used    = 2,
	PayTag_SIM_Exist      = 3,
	PayTag_ThirdPay_Used  = 4,
	PayTag_ZhiFuBao_Used  = 5,
	PayTag_ZhiFuBao_Speedy= 6,
	PayTag_WeiXin_SDKOpen = 7,
	PayTag_ZhiFuBao_SDKOpen = 8,
	PayTag_SDK_ForceUse   = 9

}
