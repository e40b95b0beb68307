/// <summary>
/// Indexes 0 to 3 that name pet animator parameters.
/// </summary>
public enum PET_ANIMATOR_PARAMETER       
{
    IdleThresholds                  =  0,
    FlyThresholds                   =  1,
    BGaming                         =  2,
    Attack                          =  3,
}
