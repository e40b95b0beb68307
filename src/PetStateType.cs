/// <summary>
/// Pet states Idle, Attack and Die; Idle is 0, the default.
/// </summary>
public enum PetStateType
{
    Idle            = 0,
    Attack          = 1,
    Die             = 2,
}
