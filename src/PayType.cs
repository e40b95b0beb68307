/// <summary>
/// Payment kinds; None = 0, the default, comes before SMS and third-party payment.
/// </summary>
public enum PayType
{
    None        =       0       ,

    SMS         =       1       ,
    ThirdParty  =       2       ,
}
