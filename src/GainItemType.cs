//赠送类游戏礼物，这里面会拿于赠送的东西，通常来讲实际要显示的部分则有其他的模块来负责.
public enum GainItemType
{
    /// <summary>
    /// Default value; SignPopUp follows it implicitly as 1.
    /// </summary>
    None = 0,

    //签到界面.
    SignPopUp,
}
