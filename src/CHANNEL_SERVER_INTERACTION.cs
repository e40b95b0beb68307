/// <summary>
/// Kinds of the server's common config rows (see CommonConfig.GetSuccess): 1 is the product
/// descriptions.
/// </summary>
public enum CHANNEL_SERVER_INTERACTION
{
    PLATFORM_PRODUCT_INTERACITON = 1,
}
