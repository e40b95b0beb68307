using System.Collections.Generic;

/// <summary>
/// Names of the states in the character animator controller. CharacterStateMachine matches the
/// entered state against m_staticCharacterStates in list order and switches on the name found;
/// a state that is in no list entry comes back as Nor.
/// </summary>
public struct eCharacterState
{
    public const string Nor             = "Nor";
    public const string Idle            = "Idle";
    public const string Idle2Run        = "Idle2Run";
    public const string RunningBlend    = "RunningBlend";
    public const string Jump            = "Jump";
    public const string DoubleJump      = "DoubleJump";
    public const string Slide           = "Slide";
    public const string ChangeTrack     = "ChangeTrack";
    public const string Stumble         = "Stumble";
    public const string Death           = "Death";
    public const string Revive          = "Revive";
    public const string Fight           = "Fight";
    public const string Hammer          = "Hammer";
    public const string MagicFly        = "MagicFly";
    public const string SpringJump      = "SpringJump";
    public const string Celebrate       = "Celebrate";

    public static readonly List<string> m_staticCharacterStates = new List<string>
    {
        Idle,
        Idle2Run,
        RunningBlend,
        Jump,
        DoubleJump,
        Slide,
        ChangeTrack,
        Stumble,
        Death,
        Revive,
        Fight,
        Hammer,
        MagicFly,
        SpringJump,
        Celebrate,
    };
}
