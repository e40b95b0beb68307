/// <summary>
/// Activity kinds; Max = 2 sits one past the only real value.
/// </summary>
public enum ACTIVITY_TYPE
{
    Collect_Letter = 1, //手机号兑换活动
    Max = 2,
}
