/// <summary>
/// Environment levels High, Med and Low at 1 to 3; None is 0 and Max, at 4, bounds them.
/// </summary>
public enum Road_Environment_Type
{
	None = 0,
	High,
	Med,
	Low,
	Max,
}
