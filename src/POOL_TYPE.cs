/// <summary>
/// Spawn pool kinds; PoolUtil names each pool after its member.
/// </summary>
public enum POOL_TYPE
{
    RoadData,
    Character,
    Pet,
    NewPet,
    Monster,
    Bullet,
    Skill,
    LetterModel,
}
