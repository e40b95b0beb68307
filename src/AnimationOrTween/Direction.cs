/*
 * Playback direction by sign: Reverse is -1, Forward 1, and Toggle 0, which is also the default
 * value.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward,
	}
}
