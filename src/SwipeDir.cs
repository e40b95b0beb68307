/// <summary>
/// None is 6, not 0, so default(SwipeDir) is Up.
/// </summary>
public enum SwipeDir 
	{
		Up,
		Down,
		Left,
		Right,
		Click,
		All,
		None,
	}
