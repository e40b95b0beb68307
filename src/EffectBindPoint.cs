/// <summary>
/// Named attach points for effects, numbered 0 to 2; SpineTran is the default.
/// </summary>
public enum EffectBindPoint
{
    SpineTran           = 0     ,
    BaseEffectRoot      = 1     ,
    Bottom              = 2     ,
}
