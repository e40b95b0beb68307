/// <summary>
/// Two skill kinds valued 0 and 1; the first is the default.
/// </summary>
public enum SkillType
{
	单体攻击,
	序列攻击
}
