/*
 * Payment SDK identifiers with fixed, non-consecutive values 0, 31 and 79.
 */
using ProtoBuf;

public enum PaySDKType
{
    PaySDKType_SMS = 0,
    PaySDKType_ZhiFuBao = 31,
    PaySDKType_WeiXin = 79,
}
