/// <summary>
/// Two free-box states; Opening is 0 and so the default.
/// </summary>
public enum Free_Box_State
{
    Opening = 0,
    Ready = 1
}
