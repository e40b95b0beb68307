/// <summary>
/// NormalAttack is 0 and the default; KillAttack is 1.
/// </summary>
public enum eSkillType
	{
		NormalAttack,
		KillAttack,
	}
