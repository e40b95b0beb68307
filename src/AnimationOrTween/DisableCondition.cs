/*
 * Disable choice by sign: -1 after reverse, 1 after forward, and 0, the default, never disables.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
