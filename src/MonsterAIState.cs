/// <summary>
/// AI states 0 to 2; Max = 3 counts them and is not a state.
/// </summary>
public enum MonsterAIState
{
    IdleState   = 0                  ,
    MoveState   = 1                  ,
    AttackState = 2                  ,
    Max         = 3                  ,
}
