/// <summary>
/// Result of exchange/submitTel: Success is the server's error_code 0, the other server codes
/// pass through as they come, and UnknownError is the client's own value for no usable reply.
/// </summary>
public enum ExchangeTelSubmitResult
{
    UnknownError = -1,
    Success = 0,
    TimeOutBound = 1,               //不在活动时间内
    FeeNumberNotInSpec = 2,         //手机号码错误
    ExchangeItemNotFound = 3,       //兑换物不存在
    InsufficientPhoneFeeCrazy = 4,  //无足够的话费券
    ConsumedCompletely = 5,         //奖品已兑换完
    ExchangeTooFrequently = 6,      //兑换过于频繁
    ExchangeInTheSameWeek = 7,      //每周只能兑换一次话费
}
