/// <summary>
/// The player's running properties that other objects read during a run.
/// </summary>
public class PlayerProperty
{
    /// <summary>
    /// Current forward speed of the player (units a second); whoever moves the player sets it.
    /// </summary>
    public static VarFloat mMoveSpeed = new VarFloat();
}
