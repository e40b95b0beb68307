using ProtoBuf;
/// <summary>
/// Comments: none, attack boss, attack boss range, war-soul system, start.
/// </summary>
public enum GuideType
{
    None                  = 0, // 无
    AttackBoss            = 1, // 攻击boss
    AttackBossScope       = 2, // 攻击boss可攻范围
    PetGuide              = 3, // 战魂系统
    Start                 = 4, // 开始
}
