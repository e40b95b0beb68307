/// <summary>
/// Portrait is 0 and the default; LandScape is 1.
/// </summary>
public enum UniWebViewOrientation
{
	Portrait,
	LandScape
}
