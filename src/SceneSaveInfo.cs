/// <summary>
/// One unlocked scene: the level of each of its buildings, index by index as the scene's
/// BuildingIDArray.
/// </summary>
[System.Serializable]
public class SceneSaveInfo
{
    public int[] LevelInfo;
}
